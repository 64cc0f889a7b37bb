// Stand-in for the host form library's views: a form shows its record on a page; a label form
// lays several records out on a sheet; a cheque form prints in one of its layouts.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.API.FormTemplates.WorkspaceViewModel;
using VALNEVIK.Huxley.RF.Core.Presentation.Views;
using VALNEVIK.Huxley.RF.Forms.ViewModels;

namespace VALNEVIK.Huxley.RF.Forms.Views.Base
{

    public class FormView : RFViewBase, IFormView
    {
        public FormView(IFormWorkspaceViewModel workspace)
        {
            Show(workspace);
        }

        public virtual int Rows => 1;

        public virtual int Columns => 1;

        public bool IsMultiCellView => Rows * Columns > 1;

        public void Show(IFormWorkspaceViewModel workspace)
        {
            Children.Clear();
            Children.Add(Content(workspace));
        }

        /// <summary>
        /// The form filled in: its name, the company, the record and the tables of its design. An
        /// alignment form marks where the record prints instead.
        /// </summary>
        public static FrameworkElement Content(IFormWorkspaceViewModel workspace)
        {
            var lines = new StackPanel { Margin = new Thickness(24) };
            lines.Children.Add(new TextBlock { Text = workspace.Name, FontSize = 16, FontWeight = FontWeights.Bold });
            lines.Children.Add(new TextBlock { Text = workspace.CompanyFileDisplayName ?? string.Empty });
            var record = ((API.FormTemplates.DataViewModels.IFormDataViewModel)workspace.DataViewModel).CurrentDataModel;
            var alignment = (workspace as IFormDesign)?.ViewMode == API.Core.Views.ViewMode.Alignment;
            lines.Children.Add(new TextBlock { Text = alignment ? new string('X', 20) : record?.ToString() ?? string.Empty });
            foreach (var table in (workspace as IFormDesign)?.Tables ?? Enumerable.Empty<string>())
            {
                lines.Children.Add(new TextBlock { Text = table, FontStyle = FontStyles.Italic });
                var rows = alignment ? null : record?.GetType().GetProperty(table)?.GetValue(record) as System.Collections.Generic.IEnumerable<string>;
                foreach (var row in rows ?? Enumerable.Empty<string>())
                {
                    lines.Children.Add(new TextBlock { Text = row });
                }
            }

            return lines;
        }
    }

    /// <summary>
    /// "2_x_7" in a template's name means two labels across and seven down; "3Up" three across.
    /// </summary>
    public class LabelFormView : FormView
    {
        private readonly int _rows;
        private readonly int _columns;

        public LabelFormView(IFormWorkspaceViewModel workspace)
            : base(workspace)
        {
            var name = workspace.FormTemplate.ToString();
            var grid = Regex.Match(name, @"(\d)_x_(\d)");
            var across = Regex.Match(name, @"(\d)Up");
            _columns = grid.Success ? int.Parse(grid.Groups[1].Value) : across.Success ? int.Parse(across.Groups[1].Value) : 1;
            _rows = grid.Success ? int.Parse(grid.Groups[2].Value) : 1;
        }

        public override int Rows => _rows;

        public override int Columns => _columns;
    }
}

namespace VALNEVIK.Huxley.RF.Forms.Views.Cheque
{
    public abstract class ChequeViewBase : Base.FormView
    {
        private int _layout;

        protected ChequeViewBase(IFormWorkspaceViewModel workspace)
            : base(workspace)
        {
        }

        public event EventHandler ChequeLayoutChanged;

        /// <summary>
        /// Where on the page the cheque is printed: 0 at the top, 1 in the middle, 2 at the bottom.
        /// </summary>
        public int Layout
        {
            get { return _layout; }
            set
            {
                _layout = value;
                VerticalAlignment = value == 0 ? VerticalAlignment.Top : value == 1 ? VerticalAlignment.Center : VerticalAlignment.Bottom;
                ChequeLayoutChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class ChequeView : ChequeViewBase
    {
        public ChequeView(IFormWorkspaceViewModel workspace)
            : base(workspace)
        {
        }
    }
}
