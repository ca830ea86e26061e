using System;
using System.Collections.Generic;
using System.ComponentModel;
using Teltetia.Core;
using Teltetia.Gui;
using Teltetia.Gui.Models;
namespace Teltetia.Gui.Firmware
{
   #region Interface

   /// <summary>
   /// Interface for the firmware update view.
   /// </summary>
   public interface IFirmareUpdateView
   {
      #region Events

      /// <summary>
      /// The view raises these events and the presenter handles them, so the view itself holds no
      /// update logic.
      /// </summary>
      event EventHandler<FirmwareNodeChangedEventArgs> ViewNodeChanged;
      event EventHandler<EventArgs> ViewSendFirmware;
      event EventHandler<EventArgs> ViewSelectFirmware;
      event EventHandler<EventArgs> ViewCancelRequested;
      event EventHandler<SelectedFirmwareDataEventArgs> ViewSelectedFirmwareChanged;
      /// <summary>
      /// CancelEventArgs lets a handler set Cancel to keep the form open, for example while an
      /// update is running.
      /// </summary>
      event EventHandler<CancelEventArgs> ViewCloseRequested;
      
      #endregion

      #region Methods

      /// <summary>
      /// Change the view based on the enclosing model state.
      /// </summary>
      void ChangeView(FirmwareViewMode viewMode);

      /// <summary>
      /// Expand all nodes.
      /// </summary>
      void ExpandAllNodes();

      /// <summary>
      /// Update the overall progress bar.
      /// </summary>
      /// <param name="percentComplete">Indicates the percent complete for the overall firmware update process.</param>
      void UpdateOverallProgress(int percentComplete);

      /// <summary>
      /// Bind the data source to the grid for display.
      /// </summary>
      /// <param name="dataSource">The data source to bind.</param>
      void BindDataSource(FirmwareUpdateModel dataSource);

      /// <summary>
      /// Popualte the available firmware versions for the selected device.
      /// </summary>
      /// <param name="availableFirmwareVersions">The firmware verion(s).</param>
      void PopulateAvailableFirmwareVersions(List<SelectedFirmwareData> availableFirmwareVersions);
      
      /// <summary>
      /// Show a user information message.
      /// </summary>
      /// <param name="message">The message</param>
      /// <param name="caption">The caption.</param>
      void ShowInformation(string message, string caption);
      
      /// <summary>
      /// Show a user warning message.
      /// </summary>
      /// <param name="message">The message</param>
      /// <param name="caption">The caption.</param>
      void ShowWarning(string message, string caption);

      /// <summary>
      /// Prompt a user to answer a question.
      /// </summary>
      /// <param name="message">The message</param>
      /// <param name="caption">The caption.</param>
      /// <returns>True if the user clicked OK, false otherwise.</returns>
      bool AskQuestion(string message, string caption);


      /// <summary>
      /// Prompt a user to answer a question with a warning.
      /// </summary>
      /// <param name="message">The message</param>
      /// <param name="caption">The caption.</param>
      /// <returns>True if the user clicked OK, false otherwise.</returns>
      bool AskQuestionWithWarning(string message, string caption);

      /// <summary>
      /// Is the cancel button enabled.
      /// </summary>
      bool CancelButtonEnabled { get; set; }

      /// <summary>
      /// Does invoking on the thread that created the control required.
      /// </summary>
      bool InvokeRequired { get; }

      /// <summary>
      /// Invokes asynchronously.
      /// </summary>
      IAsyncResult BeginInvoke(Delegate method, params object[] args);

      #endregion
   }

   #endregion
}
