using System;
using System.ComponentModel;


namespace Teltetia.Gui.Security
{
    #region interfaces

    /// <summary>
    /// Interface to uniquely identify a secured element
    /// </summary>
    internal interface ISecuredFeature
    {
        /// <summary>
        /// Name and Category together identify a secured feature.
        /// </summary>
        string Name { get; }
        string Category { get; }
    }

    /// <summary>
    /// Interface to uniquely identify a control with security.
    /// </summary>
    internal interface ISecuredControl
    {
        /// <summary>
        /// Hidden from the designer and never serialised, so it is only set at run time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool Restricted { get; set; }
    }

    #endregion

    #region delegates

    /// <summary>
    /// Returns true when the username and password are accepted.
    /// </summary>
    public delegate bool ValidationCallback(String username, String password);
    #endregion

}
