/*
 * Shows the title and description of the form picked in a hosted FormSelectionTree and passes each
 * selection on through its own FormSelected event. The constructor loads the template from a
 * resource dictionary, and OnApplyTemplate looks up the named parts. On Loaded, the control puts
 * the tree into the scroll viewer part and subscribes to it. Selections thus flow from radio
 * button to tree to this control to its subscribers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VALNEVIK.Huxley.RF.Framework.Forms.FormSelection;
namespace VALNEVIK.Huxley.RF.Framework.Forms
{
    public class UcFormDescription : UserControl
    {
        /// <summary>
        /// Read only when Loaded fires, and only a FormSelectionTree is hosted; a value set after
        /// loading is not shown until the next Loaded.
        /// </summary>
        public static readonly DependencyProperty SelectionTreeControlProperty =
            DependencyProperty.Register("SelectionTreeControl", typeof(FrameworkElement), typeof(UcFormDescription),
                                        new UIPropertyMetadata(null, OnSelectionTreeControlChanged));
        private ScrollViewer _selectionTreeContainer;
        private TextBlock _partTxtFormDesc;
        private TextBlock _partTxtFormTitle;
        public UcFormDescription()
        {
            // Loaded by pack URI from the Huxley.RF.Framework assembly each time a control is
            // constructed; the template comes from the key formDescriptionTemplate.
            ResourceDictionary resourceDict = new ResourceDictionary() { Source = new Uri("pack://application:,,,/Huxley.RF.Framework;component/forms/UcFormDescription.xaml", UriKind.RelativeOrAbsolute) };
            this.Template = resourceDict["formDescriptionTemplate"] as ControlTemplate;
            this.Loaded += OnUcFormDescriptionLoaded;
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Parts are null if the template lacks them or they have another type; only the
            // container is checked before use.
            this._selectionTreeContainer = this.Template.FindName("PART_selectionTreeContainer", this) as ScrollViewer;
            this._partTxtFormTitle = this.Template.FindName("PART_txtFormTitle", this) as TextBlock;
            this._partTxtFormDesc = this.Template.FindName("PART_txtFormDesc", this) as TextBlock;
        }
        public event FormSelectedEventHandler FormSelected;
        public FrameworkElement SelectionTreeControl
        {
            get { return (FrameworkElement)GetValue(SelectionTreeControlProperty); }
            set { SetValue(SelectionTreeControlProperty, value); }
        }
        private static void OnSelectionTreeControlChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
        }
        private void OnFormSelected(object sender, FormSelectedEventArgs e)
        {
            // A null form, as sent after a deletion, keeps the previous title and description on
            // screen but is still forwarded.
            if (e.FormDefinition != null)
            {
                this._partTxtFormTitle.Text = e.FormDefinition.FormTemplateName ?? string.Empty;
                this._partTxtFormDesc.Text = e.FormDefinition.Description ?? string.Empty;
            }
            if (this.FormSelected != null)
            {
                // Forwarded with this control as sender and the same arguments.
                this.FormSelected(this, e);
            }
        }
        /// <summary>
        /// Wiring happens on Loaded, after the template is applied. The handler is removed before
        /// it is added, so reloading the control forwards each selection once.
        /// </summary>
        private void OnUcFormDescriptionLoaded(Object sender, RoutedEventArgs e)
        {
            if (this._selectionTreeContainer != null)
            {
                var selectionTree = this.SelectionTreeControl as FormSelection.FormSelectionTree;
                if (selectionTree != null)
                {
                    this._selectionTreeContainer.Content = selectionTree;
                    selectionTree.FormSelected -= this.OnFormSelected;
                    selectionTree.FormSelected += this.OnFormSelected;
                }
            }
        }
    }
}
