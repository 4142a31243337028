/*
 * Starts and cancels a group of BackgroundWorkers together, and remembers whether cancellation was
 * enabled so that CancelWork calls CancelAsync only then.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Library.Tools.Helpers
{
	public class BackgroundWorkersWrapper
	{
		private readonly IEnumerable<BackgroundWorker> _workers;
		private bool _workersCanBeCancelled;

		public BackgroundWorkersWrapper(IEnumerable<BackgroundWorker> workers)
		{
			// A null collection becomes an empty list, so every method does nothing.
			_workers = workers ?? new List<BackgroundWorker>();
		}

		public void SetCancellation(bool setCancel = true)
		{
			BackgroundWorkerHelper.SetCancellation(_workers, setCancel);
			// CancelWork calls CancelAsync only when the workers support cancellation, since it
			// throws otherwise.
			_workersCanBeCancelled = setCancel;
		}

		public void StartWork(bool setCancel = true)
		{
			SetCancellation(setCancel);
			foreach (var worker in _workers)
			{
				// Busy workers are skipped because RunWorkerAsync throws on a worker that is
				// already running.
				if (!worker.IsBusy)
				{
					worker.RunWorkerAsync();
				}
			}
		}

		public void CancelWork()
		{
			if (_workersCanBeCancelled)
			{
				BackgroundWorkerHelper.CancelWorkers(_workers);
			}
		}
	}
}
