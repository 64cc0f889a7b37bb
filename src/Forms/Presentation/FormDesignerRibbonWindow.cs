/*
 * Hosts the form designer in a Fluent ribbon window. The constructor wires the load, mouse wheel,
 * tab change and data context handlers. LoadWorkspace then adds the form workspace's design view
 * and print view to ViewContainer.SurfaceGrids in that order, so index 0 is the view and index 1
 * the print view. Tab switches use those indices to pick the active surface and view mode. The
 * page size gallery and Insert Table menu are rebuilt from the view model and workspace data.
 * Closing prompts for a save unless the window is read-only or CloseWithoutPrompt is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Printing;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media.Imaging;
using VALNEVIK.Huxley.RF.API.Core.Presentation.Windows;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.Core.Views;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.DataViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.API.FormTemplates.WorkspaceViewModel;
using VALNEVIK.Huxley.RF.Core.Presentation.Controls.RibbonComponents;
using VALNEVIK.Huxley.RF.Core.Presentation.Controls.RibbonComponents.Controls;
using VALNEVIK.Huxley.RF.Core.Presentation.Design;
using VALNEVIK.Huxley.RF.Core.Presentation.ViewModels;
using VALNEVIK.Huxley.RF.Core.Presentation.Views;
using VALNEVIK.Huxley.RF.Forms.ViewModels;
using VALNEVIK.Huxley.RF.Forms.Views.Cheque;
using VALNEVIK.Huxley.RF.Forms.Windows;
using VALNEVIK.Huxley.RF.Forms.Windows.Components;
using VALNEVIK.Huxley.RF.Forms.Presentation.Controls;

namespace VALNEVIK.Huxley.RF.Forms.Presentation
{
	/// <summary>
	/// Interaction logic for FormDesignerRibbonWindow.xaml
	/// </summary>
	public partial class FormDesignerRibbonWindow
	{
		#region Private Member Variables

		/// <summary>
		/// Set once by the constructor. When true it disables saving, skips the close prompt and
		/// strips the save button from the quick access toolbar.
		/// </summary>
		private readonly bool _isReadOnly;
		/// <summary>
		/// The tab that SyncTabs last accepted, so the selection handler can ignore reselection of
		/// the same tab.
		/// </summary>
		private Fluent.RibbonTabItem _lastTab;

		#endregion

		#region Constructor(s)

		/// <summary>
		/// The parameterless path opens the window read-only.
		/// </summary>
		private FormDesignerRibbonWindow()
			: this(true)
		{
		}

		public FormDesignerRibbonWindow(bool isReadOnly)
		{
			_isReadOnly = isReadOnly;

			InitializeComponent();

			Loaded += OnFormRibbonWindow_Loaded;
			formRibbon.PreviewMouseWheel += OnFormRibbon_PreviewMouseWheel;
			formRibbon.MouseWheel += OnFormRibbon_MouseWheel;
			formRibbon.SelectedTabChanged += OnFormRibbon_SelectedTabChanged;
			DataContextChanged += OnFormRibbonWindowDataContextChanged;
		}

		#endregion

		#region Private Overiden Methods / Properties

		protected override void OnClosing(CancelEventArgs e)
		{
			// Read-only windows and windows marked CloseWithoutPrompt close without asking.
			if ((!_isReadOnly) && (!this.CloseWithoutPrompt))
			{
				switch (MessageBox.Show("Do you want to save the current form? ", "Save form", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning))
				{
					case MessageBoxResult.Yes:
						// A failed direct save or a cancelled Save As dialog keeps the window
						// open. The early return skips base.OnClosing on this path only.
						e.Cancel = !(SaveForm(false));
						return;
					case MessageBoxResult.No:
						e.Cancel = false;
						break;
					case MessageBoxResult.Cancel:
						e.Cancel = true;
						break;
				}
			}
			base.OnClosing(e);
		}

		#endregion

		#region Private Event Handlers

		private void OnFormRibbonWindowDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Page sizes come from FormRibbonWindowViewModel, so the gallery is rebuilt only once
			// such a model becomes the DataContext.
			if (e.NewValue is FormRibbonWindowViewModel)
			{
				SetupPageSizeMenus();
			}
		}

		/// <summary>
		/// Marking the wheel event handled in both the tunnelling and bubbling phases keeps wheel
		/// input from reaching the ribbon's own handling.
		/// </summary>
		private static void OnFormRibbon_MouseWheel(object sender, MouseWheelEventArgs e)
		{
			e.Handled = true;
		}

		private static void OnFormRibbon_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			e.Handled = true;
		}

		private void OnFormRibbonWindow_Loaded(object sender, RoutedEventArgs e)
		{
			// This runs again on load as well as on data context change. SetupPageSizeMenus clears
			// the gallery first, so the second call replaces items rather than duplicating them.
			SetupPageSizeMenus();
			SetInitialControlValues();
			Activate();
            ResetQuickAccessToolBar();
        }

        private void ResetQuickAccessToolBar()
        {
            // The save button is removed from the quick access toolbar only in read-only mode.
            if (!_isReadOnly)
            {
                return;
            }

            var menuItem = formRibbon.QuickAccessItems.FirstOrDefault(q => q.Target == btnSaveForm);
            if (menuItem == null)
            {
                return;
            }
            formRibbon.QuickAccessItems.Remove(menuItem);
            Fluent.Ribbon.ResetState();
        }

		private void OnFormRibbon_SelectedTabChanged(object sender, EventArgs e)
		{
			// SyncTabs returns true on every path, so the revert to _lastTab is not reached by the
			// code as it stands.
			if (!ReferenceEquals(formRibbon.SelectedTabItem, _lastTab) && !SyncTabs(formRibbon.SelectedTabItem))
			{
				formRibbon.SelectedTabItem = _lastTab;
			}
		}

		private bool SyncTabs(Fluent.RibbonTabItem ribbonTab)
		{
			// Branches on the ribbon's current selection; the parameter is used only to record
			// _lastTab.
			if (ReferenceEquals(formRibbon.SelectedTabItem, tabPreview))
			{
				// The preview tab switches to design mode first. Showing the print preview and
				// activating surface 1 is then queued at ApplicationIdle, so it runs after pending
				// layout and rendering work on that grid's dispatcher.
				WorkspaceViewModel.SetViewMode(ViewMode.Design);
				var sGrid = ViewContainer.SurfaceGrids[1];
				sGrid.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
				{
					WorkspaceViewModel.ShowPreview(ViewMode.Print);
					sGrid.IsActiveSurface = true;
				}));
			}
			else if (ReferenceEquals(formRibbon.SelectedTabItem, tabInsertModify))
			{
				WorkspaceViewModel.SetViewMode(ViewMode.Print);
				// Surface 0 is the workspace's main view added first in LoadWorkspace.
				ViewContainer.SurfaceGrids[0].IsActiveSurface = true;
			}

			_lastTab = ribbonTab;

			return true;
		}

		/// <summary>
		/// Rebuilds the Insert Table dropdown from the current data model's tables. Nothing changes
		/// unless the workspace and its data view model are the form variants.
		/// </summary>
		private void AddTablesToInsertTableButton()
		{
			var viewModel = WorkspaceViewModel as IFormWorkspaceViewModel;
			if (viewModel != null)
			{
				var dataViewModel = viewModel.DataViewModel as IFormDataViewModel;
				if (dataViewModel != null)
				{
					var tables = DataModelsUtil.GetTableInfos(viewModel.Context, viewModel.FormTemplate, dataViewModel.DataModelType).ToList();
					// The enabled check counts every returned table, restricted ones included. If
					// all tables are restricted, the button stays enabled with an empty menu.
					if (tables.Any())
					{
						var dataTables = tables.Where(t => !t.IsRestricted);

						var itemCount = btnInsertTable.Items.Count;
						// Clears every existing entry so repeated calls, such as after a cheque
						// layout change, do not accumulate items.
						while (itemCount > 0)
						{
							btnInsertTable.Items.RemoveAt(0);
							itemCount = btnInsertTable.Items.Count;
						}

						foreach (var dataTable in dataTables)
						{
							var newMenuItem = new Fluent.MenuItem
							{
								Header = dataTable.DisplayName,
								Width = 140,
								CommandParameter = dataTable
							};

							// The binding resolves InsertTableCommand against the inherited
							// DataContext, and the table info is passed as the parameter.
							newMenuItem.SetBinding(MenuItem.CommandProperty, new Binding("InsertTableCommand"));
							btnInsertTable.Items.Add(newMenuItem);
						}

						btnInsertTable.IsEnabled = true;
					}
					else
					{
						btnInsertTable.IsEnabled = false;
					}
				}
			}
		}
		#endregion

		#region Private Event Handlers (AKA these should all be using commands!)
		
		protected override RFRibbonWindowViewModel CreateViewModel(IRFWorkspaceViewModel workspace)
		{
			var fWorkspace = workspace as IFormWorkspaceViewModel;
			if (fWorkspace == null)
			{
				// Returning null signals that a workspace other than a form workspace gets no
				// ribbon view model.
				return null;
			}

			return new FormRibbonWindowViewModel(this, fWorkspace, _isReadOnly);
		}

		protected override void LoadWorkspace(IRFWorkspaceViewModel workspace)
		{
			base.LoadWorkspace(workspace);

			var fWorkspace = workspace as IFormWorkspaceViewModel;
			if (fWorkspace == null)
			{
				return;
			}

			// Unsubscribing before subscribing keeps a workspace that is loaded twice from raising
			// OnCustomFormSaved twice.
			fWorkspace.CustomFormSaved -= OnCustomFormSaved;
			fWorkspace.CustomFormSaved += OnCustomFormSaved;

			((RFViewBase)fWorkspace.View).OwnerAppWindow = this;
			SetWindowTitle();

			// The order of these two adds sets the surface indices that SyncTabs relies on.
			ViewContainer.SurfaceGrids.Add(fWorkspace.View as RFSurfaceGrid);
			ViewContainer.SurfaceGrids.Add(fWorkspace.PrintView as RFSurfaceGrid);

			AddTablesToInsertTableButton();

			var viewWithOptions = fWorkspace.View as IHasFormRibbonOptions;
			if (viewWithOptions != null)
			{
				var viewUI = viewWithOptions.FormRibbonOptionUI;
				if (viewUI != null)
				{
					var group = new Fluent.RibbonGroupBox() { Header = "Form Options" };
					group.Items.Add(viewUI);
					tabInsertModify.Groups.Add(group);
				}
			}

			// A ChequeView has additional layout options we should handle. 
			var chequeView = fWorkspace.View as ChequeViewBase;
			if (chequeView != null)
			{
				chequeView.ChequeLayoutChanged += OnChequeViewLayoutChanged;
			}

		}

		/// <summary>
		/// A cheque layout change can alter the available tables, so the Insert Table menu is
		/// rebuilt.
		/// </summary>
		private void OnChequeViewLayoutChanged(object sender, EventArgs e)
		{
			AddTablesToInsertTableButton();
		}

		private void SetInitialControlValues()
		{
			qmnuPrintFormt.IsChecked = true;
			qmnuSaveForm.IsChecked = true;
		}

		private void SetupPageSizeMenus()
		{
			var viewModel = DataContext as FormRibbonWindowViewModel;
			if (viewModel == null)
			{
				return;
			}

			var pageSizes = viewModel.PageSizes;
			if (pageSizes != null)
			{
				// Key tips are numbered from 1 in list order and include hidden Unknown entries.
				// For example, sizes A4, Unknown and Letter get tips "1", "2" and "3", and "2" is
				// collapsed.
				var customPageIndex = 1;
				galleryPageSize.Items.Clear();
				foreach (var pSize in pageSizes)
				{
					var pageSizeHeader = new HeaderedContentControl
					{
						FontWeight = FontWeights.Bold,
						Margin = new Thickness(10, 0, 0, 0),
						Header = pSize.PageMediaSizeName.ToPageSizeFriendlyName()
					};
					// Only named media sizes show their dimensions in centimetres; the custom
					// entry shows just its header.
					if (pSize.PageMediaSizeName != PageMediaSizeName.Unknown)
					{
						pageSizeHeader.Content = new TextBlock
						{
							FontWeight = FontWeights.Normal,
							Text = string.Format("{0} cm x {1} cm  ", pSize.Width.ToCm(), pSize.Height.ToCm())
						};
					}
					var mnu = new RFRibbonGalleryItem { Content = pageSizeHeader };
					var imgSource = new BitmapImage();
					imgSource.BeginInit();
					if (pSize.PageMediaSizeName == PageMediaSizeName.Unknown)
					{
						imgSource.UriSource = new Uri("pack://application:,,,/Huxley.RF.Resources;component/images/Hux32_PageSingleCustom.png", UriKind.RelativeOrAbsolute);
					}
					else
					{
						imgSource.UriSource = new Uri("pack://application:,,,/Huxley.RF.Resources;component/images/Hux32_PageSingle.png", UriKind.RelativeOrAbsolute);
					}
					imgSource.EndInit();
					mnu.Icon = imgSource;
					mnu.SetBinding(Fluent.GalleryItem.CommandProperty, new Binding("SetPageSizeCommand"));
					mnu.CommandParameter = pSize;
					mnu.SetValue(Fluent.KeyTip.KeysProperty, customPageIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
					customPageIndex++;
					if (pSize.PageMediaSizeName == PageMediaSizeName.Unknown)
					{
						mnu.Visibility = Visibility.Collapsed;
					}
					galleryPageSize.Items.Add(mnu);
				}
			}
			else
			{
				// A null PageSizes list is reported as no printer installed, and the gallery is
				// left as it was.
				MessageBox.Show("No printer installed!", "Printer Error", MessageBoxButton.OK);
			}
		}

		private void OnSaveFormAsClicked(object sender, RoutedEventArgs e)
		{
			if (_isReadOnly)
			{
				return;
			}

			SaveForm(true);
		}

		private void OnSaveFormClicked(object sender, RoutedEventArgs e)
		{
			if (_isReadOnly)
			{
				return;
			}

			SaveForm(false);
		}

		/// <summary>
		/// Returns true only when a direct save ran or the Save As dialog returned true. Returns
		/// false when the workspace is not a form workspace.
		/// </summary>
		private bool SaveForm(bool isSaveAsAction)
		{
			var formWorksapceViewModel = WorkspaceViewModel as IFormWorkspaceViewModel;
			if (formWorksapceViewModel != null)
			{
				var formTemplateInfo = formWorksapceViewModel.GetTemplateInfo();

				// Saves in place only when template info exists, Save As was not requested, and
				// the form's name does not match a built-in template. Otherwise it falls through
				// to the dialog.
				if (formTemplateInfo != null && !isSaveAsAction && !IsSystemTemplateForm(formWorksapceViewModel, formTemplateInfo))
				{
					Save(formWorksapceViewModel);
					return true;
				}

				var saveAsDialog = new FormSaveAsDialog(formWorksapceViewModel) { Owner = this };
				var result = saveAsDialog.ShowDialog();
				return result.HasValue && result.Value;
			}
			return false;
		}

		private void OnCustomFormSaved(object sender, EventArgs e)
		{
			if (WorkspaceViewModel != null)
			{
				SetWindowTitle();
			}
		}

		private static void Save(IFormWorkspaceViewModel formWorksapceViewModel)
		{
			// The workspace writes into a memory stream that is disposed as soon as Save returns.
			using (var stream = new MemoryStream())
			{
				formWorksapceViewModel.Save(stream);
			}
		}

		/// <summary>
		/// Custom forms are checked by their custom name and others by their template display name.
		/// The check matches templates with the same category and subcategory, ignoring case. For
		/// example, a custom form named "invoice" matches a built-in "Invoice" in the same
		/// category, which forces Save As.
		/// </summary>
		private static bool IsSystemTemplateForm(IFormWorkspaceViewModel formWorksapceViewModel, FormTemplateInfo formTemplateInfo)
		{
			var reportName = formWorksapceViewModel.CustomName;

			if (!(formWorksapceViewModel.IsCustom))
			{
				reportName = formTemplateInfo.FormTemplateDisplayName;
			}

			return FormTypesUtil.GetAllFormTemplateInfo().Any(f => f.Category == formTemplateInfo.Category && f.SubCategory == formTemplateInfo.SubCategory && string.Compare(f.FormTemplateDisplayName, reportName, StringComparison.OrdinalIgnoreCase) == 0);
		}
		
		private void SetWindowTitle()
		{
			var formWorksapceViewModel = WorkspaceViewModel;
			if (formWorksapceViewModel != null)
			{
				// Produces titles such as "Company - Invoice form" from the company file display
				// name and the custom name.
				Title = string.Format("{0} - {1} form", formWorksapceViewModel.CompanyFileDisplayName, formWorksapceViewModel.CustomName);
			}
		}

		#endregion
	}
}
