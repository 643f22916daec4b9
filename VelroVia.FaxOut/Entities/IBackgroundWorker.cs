/*
 * Declares handlers whose signatures match BackgroundWorker's DoWork and RunWorkerCompleted
 * events.
 */
using System.ComponentModel;

namespace VelroVia.FaxOut.Entities
{
	public interface IBackgroundWorker
	{
		void OnDoWork(object sender, DoWorkEventArgs e);
		void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e);
	}
}
