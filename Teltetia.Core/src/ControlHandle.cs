namespace Teltetia.Core
{
    using System;
    using Teltetia.Devices;

    /// <summary>
    /// Defines a Control Handle.
    /// </summary>
    [Serializable]
    public class ControlHandle : WorldEntity
    {
        /// <summary>
        /// The input source.
        /// </summary>
        private ControlHandleInputSource inputSource = ControlHandleInputSource.ControlInput;

        /// <summary>
        /// The description.
        /// </summary>
        private string description = string.Empty;

        /// <summary>
        /// The handle id.
        /// </summary>
        private uint handleId;

        /// <summary>
        /// The control output type.
        /// </summary>
        private ControlOutputType controlOutputType;

        /// <summary>
        /// The initial value.
        /// </summary>
        private uint initialValue;

        /// <summary>
        /// The default state.
        /// </summary>
        private bool defaultState;

        /// <summary>
        /// Gets or sets the handleId.
        /// </summary>
        public uint HandleId
        {
            get { return this.handleId; }
            set { this.handleId = value; }
        }

        /// <summary>
        /// Gets or sets the InputSource.
        /// </summary>
        public ControlHandleInputSource InputSource
        {
            get { return this.inputSource; }
            set { this.inputSource = value; }
        }

        /// <summary>
        /// Gets or sets the ControlOutputType.
        /// </summary>
        public ControlOutputType ControlHandleOutputType
        {
            get { return this.controlOutputType; }
            set { this.controlOutputType = value; }
        }

        /// <summary>
        /// Gets or sets the initial value.
        /// </summary>
        public uint InitialValue
        {
            get { return this.initialValue; }
            set { this.initialValue = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the HandleState is enabled.
        /// </summary>
        public bool DefaultState
        {
            get { return this.defaultState; }
            set { this.defaultState = value; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// ControlHandle constructor
        /// </summary>
        public ControlHandle()
        {
            this.HandleId = 1000;
        }
    }
}
