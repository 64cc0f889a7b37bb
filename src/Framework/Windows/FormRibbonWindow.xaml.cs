/*
 * Hosts a form workspace inside a ribbon window and keeps the ribbon, the workspace view modes and
 * the save flow in step. LoadWorkspace puts the form view and its print view into
 * ViewContainer.SurfaceGrids, fills the insert-table gallery and hooks the save and cheque-layout
 * events. Switching tabs then moves between the design surface and the print preview. The
 * page-size gallery is rebuilt whenever a FormRibbonWindowViewModel becomes the DataContext and
 * again on Loaded. Closing an editable window prompts to save and routes through the same SaveForm
 * path as the ribbon buttons.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;

using VALNEVIK.Huxley.RF.API.Core.Presentation;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.Core.Views;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.DataViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.API.FormTemplates.WorkspaceViewModel;
using VALNEVIK.Huxley.RF.Core.Presentation.Controls.MSRibbon;
using VALNEVIK.Huxley.RF.Core.Presentation.Controls.RibbonComponents;
using VALNEVIK.Huxley.RF.Core.Presentation.Design;
using VALNEVIK.Huxley.RF.Core.Presentation.ViewModels;
using VALNEVIK.Huxley.RF.Core.Presentation.Views;
using VALNEVIK.Huxley.RF.Core.Presentation.Windows;
using VALNEVIK.Huxley.RF.Forms.Presentation.Controls;
using VALNEVIK.Huxley.RF.Forms.ViewModels;
using VALNEVIK.Huxley.RF.Forms.Views.Cheque;
using VALNEVIK.Huxley.RF.Forms.Windows.Components;

using Microsoft.Windows.Controls.Ribbon;

namespace VALNEVIK.Huxley.RF.Framework.Windows
{
	/// <summary>
	/// Interaction logic for FormRibbonWindow.xaml
	/// </summary>
	public partial class FormRibbonWindow
	{
		/// <summary>
		/// Fixed at construction; it suppresses the close prompt and both save handlers, and is
		/// passed to the view model.
		/// </summary>
		readonly bool _isReadOnly;
		/// <summary>
		/// Last tab that SyncTabs accepted; SelectionChanged compares against it to skip
		/// reselection and to restore the previous tab.
		/// </summary>
		RibbonTab _lastTab;
		/// <summary>
		/// Parameterless construction yields a read-only window.
		/// </summary>
		private FormRibbonWindow() : this(true)
		{
		}

		public FormRibbonWindow(bool isReadOnly)
		{
			_isReadOnly = isReadOnly;

			InitializeComponent();

			// Page sizes are built here and on DataContext changes, so whichever happens last
			// leaves a filled gallery.
			Loaded += OnFormRibbonWindow_Loaded;

			// Both the tunnelling and the bubbling wheel events are marked handled, so wheel input
			// over the ribbon goes no further.
			formRibbon.PreviewMouseWheel += OnFormRibbon_PreviewMouseWheel;
			formRibbon.MouseWheel += OnFormRibbon_MouseWheel;
			formRibbon.SelectionChanged += OnFormRibbon_SelectedTabChanged;
			DataContextChanged += OnFormRibbonWindowDataContextChanged;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Read-only windows, or any with CloseWithoutPrompt set, close without a prompt.
			if (!_isReadOnly && !CloseWithoutPrompt)
			{
				var result = MessageBox.Show("Do you want to save the current form? ", "Save form", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
				switch (result)
				{
					case MessageBoxResult.Yes:
						// The close is cancelled when SaveForm reports failure, for example when
						// the Save As dialog is dismissed.
						e.Cancel = !SaveForm(false);
						break;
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

		void OnFormRibbonWindowDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue is FormRibbonWindowViewModel)
			{
				SetupPageSizeMenus();
			}
		}

		static void OnFormRibbon_MouseWheel(object sender, MouseWheelEventArgs e)
		{
			e.Handled = true;
		}

		static void OnFormRibbon_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			e.Handled = true;
		}

		void OnFormRibbonWindow_Loaded(object sender, RoutedEventArgs e)
		{
			SetupPageSizeMenus();
			Activate();
		}

		void OnFormRibbon_SelectedTabChanged(object sender, EventArgs e)
		{
			// Only a real tab change is processed; if SyncTabs refuses it, the selection goes back
			// to _lastTab.
			if (!Equals(formRibbon.SelectedItem, _lastTab))
			{
				if (!SyncTabs(formRibbon.SelectedItem as RibbonTab))
					formRibbon.SelectedItem = _lastTab;
			}
		}

		/// <summary>
		/// switches the workspace view mode to match the selected ribbon tab
		/// </summary>
		bool SyncTabs(RibbonTab ribbonTab)
		{
			// The check uses the ribbon's current selection, which is the same tab the caller
			// passed in.
			if (Equals(formRibbon.SelectedItem, tabPreview))
			{
				WorkspaceViewModel.SetViewMode(ViewMode.PreviewShaded);

				// Index 1 is the print view grid when LoadWorkspace added the form view first;
				// this line needs at least two grids.
				var sGrid = ViewContainer.SurfaceGrids[1];

				// Shading is applied immediately, but showing the preview and activating the grid
				// wait until the dispatcher reaches ApplicationIdle, after pending layout and
				// rendering work.
				sGrid.Dispatcher.BeginInvoke(
					System.Windows.Threading.DispatcherPriority.ApplicationIdle,
					new Action(() =>
					{
						WorkspaceViewModel.ShowPreview(ViewMode.PrintView);
						sGrid.IsActiveSurface = true;
					})
				);
			}
			else if (Equals(formRibbon.SelectedItem, tabInsertModify))
			{
				// Reset Previews
				WorkspaceViewModel.SetViewMode(ViewMode.PrintView);
				// Index 0 is the first grid LoadWorkspace added, normally the form view itself.
				ViewContainer.SurfaceGrids[0].IsActiveSurface = true;
			}

			_lastTab = ribbonTab;

			return true;
		}

		/// <summary>
		/// builds the list of insert table options available for the current form template
		/// </summary>
		void AddTablesToInsertTableButton()
		{
			var formWorkspaceVm = WorkspaceViewModel as IFormWorkspaceViewModel;

			var formDataVm = formWorkspaceVm?.DataViewModel as IFormDataViewModel;

			if (formDataVm == null || formWorkspaceVm == null)
				return;

			// Table infos depend on the context, the template and the data model type, so a cheque
			// layout change can alter them.
			var tables = DataModelsUtil.GetTableInfos(
				formWorkspaceVm.Context, formWorkspaceVm.FormTemplate, formDataVm.DataModelType).ToList();
					
			// With no tables, the button is disabled and the gallery keeps whatever items it
			// already held.
			if (!tables.Any())
			{
				btnInsertTable.IsEnabled = false;
				return;
			}

			// Restricted tables count toward enabling the button but get no menu entry.
			var unrestrictedTables = tables.Where(t => !t.IsRestricted);

			// Empties the gallery one item at a time so repeated calls do not stack duplicate
			// entries.
			var count = galleryInsertTable.Items.Count;
			while (count > 0)
			{
				galleryInsertTable.Items.RemoveAt(0);
				count = galleryInsertTable.Items.Count;
			}

			foreach (var table in unrestrictedTables)
			{
				var itm = new RibbonMenuItem
				{
					Header = table.DisplayName,
					CommandParameter = table
				};
				// Binds by path through the inherited DataContext; the clicked table info becomes
				// the command parameter.
				itm.SetBinding(MenuItem.CommandProperty, new Binding("InsertTableCommand"));

				galleryInsertTable.Items.Add(itm);
			}

			btnInsertTable.IsEnabled = true;
		}

		protected override RFRibbonWindowViewModel CreateViewModel(IRFWorkspaceViewModel workspace)
		{
			var formWorkspaceViewModel = workspace as IFormWorkspaceViewModel;
			// Non-form workspaces get no view model.
			return formWorkspaceViewModel == null ? null : new FormRibbonWindowViewModel(this, formWorkspaceViewModel, _isReadOnly);
		}

		protected override void LoadWorkspace(IRFWorkspaceViewModel workspace)
		{
			base.LoadWorkspace(workspace);

			var formWorkspaceViewModel = workspace as IFormWorkspaceViewModel;
			if (formWorkspaceViewModel == null)
				return;

			// Removing before adding keeps exactly one handler when the same workspace is loaded
			// again.
			formWorkspaceViewModel.CustomFormSaved -= OnCustomFormSaved;
			formWorkspaceViewModel.CustomFormSaved += OnCustomFormSaved;

			((RFViewBase)formWorkspaceViewModel.View).OwnerAppWindow = this;

			SetWindowTitle();

			// The form view is added as a surface grid only when it is one; the print view is
			// always added after it.
			var formPreviewGrid = formWorkspaceViewModel.View as RFSurfaceGrid;
			if (formPreviewGrid != null)
			{
				formPreviewGrid.ScrollViewerRequired = true;
				ViewContainer.SurfaceGrids.Add(formPreviewGrid);
			}

			ViewContainer.SurfaceGrids.Add(formWorkspaceViewModel.PrintView as RFSurfaceGrid);
			AddTablesToInsertTableButton();

			// Add custom form options group
			var ribbonViewControl = formWorkspaceViewModel.View as IHasFormRibbonOptions;
			// Each call that reaches this point appends another Form Options group to the
			// Insert/Modify tab.
			if (ribbonViewControl != null)
			{
				var optionsCtrl = ribbonViewControl.FormRibbonOptionUI;
				if (optionsCtrl != null)
				{
					// build a custom group
					var formOptionRibbonGroup = new RibbonGroup { Header = "Form Options" };
				formOptionRibbonGroup.Items.Add(optionsCtrl);

					// add the group to the tab
					tabInsertModify.Items.Add(formOptionRibbonGroup); 
				}
			}
			
			var view = formWorkspaceViewModel.View as ChequeViewBase;
			if (view != null)
			{
				// Unsubscribing first keeps a repeated load from attaching the handler twice.
				view.ChequeLayoutChanged -= OnChequeViewLayoutChanged;
				view.ChequeLayoutChanged += OnChequeViewLayoutChanged;
			}
		}

		/// <summary>
		/// A cheque layout change can change which tables apply, so the insert-table list is
		/// rebuilt.
		/// </summary>
		void OnChequeViewLayoutChanged(object sender, EventArgs e)
		{
			AddTablesToInsertTableButton();
		}

		void SetupPageSizeMenus()
		{
			var dataContext = DataContext as FormRibbonWindowViewModel;
			if (dataContext == null)
				return;

			var pageSizes = dataContext.PageSizes;
			if (pageSizes != null)
			{
				// Key tips are numbered from 1 in list order, and hidden entries use up a number
				// too: sizes A4, Unknown, Letter get 1, 2 and 3, with 2 collapsed.
				var index = 1;

				// Clearing first lets the repeated calls from Loaded and DataContextChanged
				// rebuild rather than append.
				galleryPageSize.Items.Clear();
				foreach (var pageMediaSize in pageSizes)
				{
					var friendlyName = new HeaderedContentControl
					{
						FontWeight = FontWeights.Bold,
						Margin = new Thickness(10, 0, 0, 0),
						Header = pageMediaSize.PageMediaSizeName.ToPageSizeFriendlyName(),
					};

					// Only named sizes show dimensions, formatted through ToCm.
					if (pageMediaSize.PageMediaSizeName != PageMediaSizeName.Unknown)
						friendlyName.Content = new TextBlock
						{
							FontWeight = FontWeights.Normal,
							Text = string.Format("{0} cm x {1} cm  ", pageMediaSize.Width.ToCm(), pageMediaSize.Height.ToCm()),
						};

					var item = new RFRibbonMenuButtonGalleryItem { Content = friendlyName };

					// Add ImageSource
					var imageSource = new BitmapImage();
					imageSource.BeginInit();

					if (pageMediaSize.PageMediaSizeName == PageMediaSizeName.Unknown)
						imageSource.UriSource = new Uri("pack://application:,,,/Huxley.RF.Resources;component/images/Hux32_PageSingleCustom.png", UriKind.RelativeOrAbsolute);
					else
						imageSource.UriSource = new Uri("pack://application:,,,/Huxley.RF.Resources;component/images/Hux32_PageSingle.png", UriKind.RelativeOrAbsolute);

					imageSource.EndInit();
					
					item.Icon = imageSource;
					item.Parameter = pageMediaSize;
					item.SetValue(RibbonGalleryItem.KeyTipProperty, index.ToString(CultureInfo.InvariantCulture));
					index++;

					// Unknown sizes stay in the gallery but are collapsed, so they keep their key
					// tip number without being shown.
					if (pageMediaSize.PageMediaSizeName == PageMediaSizeName.Unknown)
						item.Visibility = Visibility.Collapsed;

					galleryPageSize.Items.Add(item);
				}
			}
			else
			{
				// A null PageSizes list is treated as having no printer.
				MessageBox.Show("No printer installed!", "Printer Error", MessageBoxButton.OK);
			}
		}

		void OnSaveFormAsClicked(object sender, RoutedEventArgs e)
		{
			// Both save buttons do nothing in read-only windows.
			if (_isReadOnly)
				return;

			SaveForm(true);
		}

		void OnSaveFormClicked(object sender, RoutedEventArgs e)
		{
			if (_isReadOnly)
				return;

			SaveForm(false);
		}

		bool SaveForm(bool isSaveAsAction)
		{
			var formWorksapceViewModel = WorkspaceViewModel as IFormWorkspaceViewModel;
			if (formWorksapceViewModel != null)
			{
				var formTemplateInfo = formWorksapceViewModel.GetTemplateInfo();
				// A plain Save writes straight through only when template info exists and the name
				// does not match a system template; every other case opens the Save As dialog.
				if (formTemplateInfo != null && !isSaveAsAction)
				{
					if (!IsSystemTemplateForm(formWorksapceViewModel, formTemplateInfo))
					{
						Save(formWorksapceViewModel);
						return true; 
					}
				}

				var dialog = new FormSaveAsDialog(formWorksapceViewModel) { Owner = this, Title = "Save Form" };

				var result = dialog.ShowDialog();

				// Only an explicit true dialog result counts as saved; false or null let OnClosing
				// cancel the close.
				return result != null && result.Value;
			}

			return false;
		}

		void OnCustomFormSaved(object sender, EventArgs e)
		{
			if (WorkspaceViewModel != null)
				SetWindowTitle();
		}

		/// <summary>
		/// The view model writes into a temporary memory stream that is disposed once Save returns.
		/// </summary>
		static void Save(IFormWorkspaceViewModel formWorksapceViewModel)
		{
			using (var stream = new MemoryStream())
			{
				formWorksapceViewModel.Save(stream);
			}
		}

		static bool IsSystemTemplateForm(IFormWorkspaceViewModel formWorksapceViewModel, FormTemplateInfo formTemplateInfo)
		{
			// Custom forms are matched by their custom name, others by the template's display
			// name.
			var reportName = formWorksapceViewModel.CustomName;
			if (!formWorksapceViewModel.IsCustom)
				reportName = formTemplateInfo.FormTemplateDisplayName;

			var allFormTemplateInfos = FormTypesUtil.GetAllFormTemplateInfo();
			// The match is case-insensitive within the same Category and SubCategory: a custom
			// form named "invoice" beside a system template "Invoice" counts as a system form and
			// forces Save As.
			return allFormTemplateInfos.Any(f => f.Category == formTemplateInfo.Category &&
				f.SubCategory == formTemplateInfo.SubCategory &&
				string.Compare(f.FormTemplateDisplayName, reportName, StringComparison.OrdinalIgnoreCase) == 0);
		}

		void SetWindowTitle()
		{
			var workspace = WorkspaceViewModel;
			// With CompanyFileDisplayName "Sample" and CustomName "Invoice", the title becomes
			// "Sample - Invoice form".
			if (workspace != null)
				Title = string.Format("{0} - {1} form", workspace.CompanyFileDisplayName, workspace.CustomName);
		}
	}
}
