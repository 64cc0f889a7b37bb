/*
 * Hosts the FormSelected event that form radio buttons raise after finding this tree among their
 * logical parents. FormSelectedEventArgs carries the chosen form, or null when a deletion leaves
 * nothing selected.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VALNEVIK.Huxley.RF.API.FormTemplates;

namespace VALNEVIK.Huxley.RF.Framework.Forms.FormSelection
{
    public delegate void FormSelectedEventHandler(object sender, FormSelectedEventArgs e);
    public class FormSelectionTree : UserControl
    {
        public event FormSelectedEventHandler FormSelected;
        internal void RaiseFormSelectedEvent(FormTemplateDefinition formDefinition)
        {
            // Raises only when there are subscribers, and the sender is always this tree.
            if (this.FormSelected != null)
            {
                this.FormSelected(this, new FormSelectedEventArgs(formDefinition));
            }
        }
        internal void DoDefaultSelection()
        {

        }
    }
    public class FormSelectedEventArgs : EventArgs
    {
        public FormSelectedEventArgs(FormTemplateDefinition formDef)
        {
            this.FormDefinition = formDef;
        }
        public FormTemplateDefinition FormDefinition { get; private set; }
    }
}
