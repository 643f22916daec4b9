/*
 * Carries one ProgressState snapshot to ProgressChanged subscribers; the value is fixed at
 * construction.
 */
using System;
using VelroVia.FaxOut.Constants;

namespace VelroVia.FaxOut.Services
{
    public class DeliveryProgressEventArgs : EventArgs
    {
        public DeliveryProgressEventArgs(ProgressState progress)
        {
            Progress = progress;
        }
        public ProgressState Progress { get; private set; }
    }
}
