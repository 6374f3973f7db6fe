using System.Collections.Generic;
using System.Threading;
using System;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Controls;

// ReSharper disable once CheckNamespace
namespace SelsaRen.Compare.Forms
{
    /// <summary>
    /// Represents implementation of the IProgressInfo that enables having different names for the loading overlay progress bar
    /// </summary>
    public class OverlayProgressInfo : IProgressInfo 
    {
        /// <summary>
        /// Track if the Stop method have been invoked 
        /// </summary>
        private bool m_stopNeeded;

        private static OverlayProgressInfo m_instance;
        /// <summary>
        /// Created on first read. Setting null makes the next read create a new instance.
        /// </summary>
        public static OverlayProgressInfo Instance
        {
            get
            {
                if (m_instance != null)
                {
                    return m_instance;                    
                }
                else
                {
                    return m_instance = new OverlayProgressInfo();
                }
            }
            set { m_instance = value; }
        }
        

        public OverlayProgressInfo()
        {
        }

        // Keep track of the active OverlayProgressBars
        public List<OverlayProgressBar> ActiveProgressBars = new List<OverlayProgressBar>();

        /// <summary>
        /// Steps shown by the loading overlay progress bar
        /// </summary>
        private List<string> m_progressSteps = new List<string>() { "Loading objects" };

        public List<string> ProgressSteps
        {
            get { return m_progressSteps; }
            set { m_progressSteps = value;}
        }

        public IProgressUpdate ProgressUpdate { get; set; }
        public void CancelWork()
        {
            
        }

        /// <summary>
        /// Returns the live list, not a copy, so later changes through ProgressSteps reach whoever
        /// holds it.
        /// </summary>
        public List<string> InitializeSteps()
        {
            return m_progressSteps;
        }

        /// <summary>
        /// Blocks the calling thread until Stop is called, checking once a second, so it can return
        /// up to about one second after Stop. It clears the flag before returning, so the next call
        /// waits again.
        /// </summary>
        public bool StartWork()
        {
            while (true)
            {
                if (m_stopNeeded)
                {
                    m_stopNeeded = false;
                    return true;
                }

                Thread.Sleep(1000);
            }            
        }

        public void Stop()
        {            
            // Set before the bars close so a waiting StartWork is released even if closing a bar
            // throws.
            m_stopNeeded = true;
            
            // Close all activeBars
            for (int i = ActiveProgressBars.Count - 1; i >= 0; i--)
            {
                // Needed for using the bar in the lambda expression
                var bar = ActiveProgressBars[i];

                // Invoke operation in the main thread
                Action invokeAction = () => (bar).Close();

                // Marshals Close to the UI thread only when the bar has a handle. Otherwise it
                // closes on the calling thread.
                if (bar.InvokeRequired && bar.IsHandleCreated)
                    bar.Invoke(invokeAction);
                else
                    invokeAction();

                // Remove from the active bars, we no longer need that info
                ActiveProgressBars.Remove(bar);
            }
        }        
    }
}
