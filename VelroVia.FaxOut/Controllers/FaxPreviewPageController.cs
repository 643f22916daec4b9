/*
 * Manages the list of page images that make up the fax. Add and remove requests from the view edit
 * FaxDescriptor.Images in place. RefreshView then pushes the list back to the view and enables
 * Next only while at least one image exists.
 */
using System;
using VelroVia.FaxOut.Entities;
using VelroVia.Util;
using System.IO;
using VelroVia.FaxOut.Pages;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.FaxOut.Services;
using VelroVia.FaxOut.Workflows;

namespace VelroVia.FaxOut.Controllers
{
	class FaxPreviewPageController : AbstractWizardPageController
	{
		FaxPreviewPage _view;
		FaxDescriptor _datasource;

		public FaxPreviewPageController(FaxPreviewPage view)
			: base(view)
		{
			_view = view;
			_view.OnAddPreviewPageButtonClicked += OnPageAddRequested;
			_view.OnRemovePreviewPageButtonClicked += OnPageRemoveRequested;
		}

		private void OnPageAddRequested(object sender, EventArgs<int> e)
		{
			string[] files = _view.RequestChooseFileDialog(ServiceProvider.Instance.Get<IImageLoadingService>().GetSupportedFormatsString());

			ImageFileDescriptor img;
			// The event argument is the insert position; a negative value means the files are
			// appended.
			int index = e.Arg;

			foreach (string file in files)
			{
				// Chosen paths that do not exist are skipped without notice.
				if (File.Exists(file))
				{
					img = new ImageFileDescriptor(file);

					if (index >= 0)
					{
						// Post-increment keeps several files in the order chosen; inserting files
						// a and b at index 2 puts a at 2 and b at 3.
						_datasource.Images.Insert(index++, img);
					}
					else
					{
						_datasource.Images.Add(img); // append to the end.
					}
				}
			}
			RefreshView();
		}

		private void OnPageRemoveRequested(object sender, EventArgs<int> e)
		{
			// A remove request is ignored when one image or none is left, so this path never
			// empties a list that has at least one image.
			if (_datasource.Images.Count > 1)
			{
				_datasource.Images.RemoveAt(e.Arg);
				RefreshView();
			}
		}

		public override void SetDatasource(FaxDescriptor datasource, UserSettingsStub userSettings)
		{
			_datasource = datasource;
			RefreshView();
		}

		private void RefreshView()
		{
			_view.UpdateImages(_datasource.Images);

			if (_datasource.Images.Count == 0)
			{
				NextButtonEnabled = false;
				return;
			}

			NextButtonEnabled = true;
		}
	}
}
