/*
 * Routes info, question and warning messages through static events, so whichever handler
 * subscribes decides how they are shown and what DialogResult comes back. Each method checks only
 * its own event and returns DialogResult.No when nothing is subscribed, so callers always get a
 * result even with no handler attached.
 */
using System.Windows.Forms;

namespace SelsaRen.Compare.Classes
{
    public static class Messages
    {
        #region Delegates

        public delegate DialogResult InfoMessage(string message);

        public delegate DialogResult WarningMessage(string message);

        public delegate DialogResult QuestionMessage(string message);

        #endregion

        #region Events

        /// <summary>
        /// If several handlers subscribe, invoking the event runs them all but returns only the
        /// last handler's result.
        /// </summary>
        public static event InfoMessage OnInfoMessage;

        public static event QuestionMessage OnQuestionMessage;

        public static event WarningMessage OnWarningMessage;

        #endregion

        /// <summary>
        /// Info message
        /// </summary>
        /// <param name="message">Message to display</param>
        #region public static DialogResult Info(string message)
        public static DialogResult Info(string message)
        {
            // With no subscriber, No is returned instead of invoking a null delegate, so a caller
            // asking a question sees No rather than an exception.
            if (OnInfoMessage == null)
            {
                return DialogResult.No;
            }
            return OnInfoMessage(message);
        }
        #endregion

        /// <summary>
        /// Question message
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <returns>Result</returns>
        #region public static DialogResult Question(string message)
        public static DialogResult Question(string message)
        {
            if (OnQuestionMessage == null)
            {
                return DialogResult.No;
            }
            return OnQuestionMessage(message);
        }
        #endregion
        /// <summary>
        /// Warning message
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <returns>Result</returns>
        #region public static DialogResult Warning(string message)
        public static DialogResult Warning(string message)
        {
            if (OnWarningMessage == null)
            {
                return DialogResult.No;
            }
            return OnWarningMessage(message);
        }
        #endregion
    }
}
