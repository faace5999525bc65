// Replacement for LapinerTools' Steam Workshop/leaderboard UI (the error-carrying base of its event arguments), written for this project.
using System;

namespace LapinerTools.Common
{
    /// <summary>Base of the event arguments: whether the call failed, and why.</summary>
    public class ErrorEventArgs : EventArgs
    {
        public bool IsError { get; set; }
        public string ErrorMessage { get; set; }

        public ErrorEventArgs()
        {
        }

        public ErrorEventArgs(string errorMessage)
        {
            IsError = true;
            ErrorMessage = errorMessage;
        }
    }
}
