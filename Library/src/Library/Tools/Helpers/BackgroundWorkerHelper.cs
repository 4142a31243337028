/*
 * Enables or disables cancellation on a set of BackgroundWorkers, requests cancellation on each,
 * and marks a DoWork run as cancelled once cancellation is pending.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Library.Tools.Helpers
{
	public static class BackgroundWorkerHelper
	{
		public static void SetCancellation(IEnumerable<BackgroundWorker> workers, bool setCancel = true)
		{
			foreach (var worker in workers)
			{
				worker.WorkerSupportsCancellation = setCancel;
			}
		}

		public static void CheckCancellation(object sender, DoWorkEventArgs e)
		{
			if (((BackgroundWorker)sender).CancellationPending)
			{
				e.Cancel = true;
			}
		}

		public static void CancelWorkers(IEnumerable<BackgroundWorker> workers)
		{
			foreach (var worker in workers)
			{
				// CancelAsync throws on a worker whose WorkerSupportsCancellation is false.
				worker.CancelAsync();
			}
		}
	}
}
