// Stand-in for the host's design surfaces: a surface grid holds one view of a workspace, and the
// container shows whichever of its surfaces is active.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace VALNEVIK.Huxley.RF.Core.Presentation.Design
{
    public class RFSurfaceGrid : Grid
    {
        public static readonly DependencyProperty IsActiveSurfaceProperty =
            DependencyProperty.Register("IsActiveSurface", typeof(bool), typeof(RFSurfaceGrid),
                new PropertyMetadata(false, (d, e) => ((RFSurfaceGrid)d).IsActiveSurfaceChanged?.Invoke(d, e)));

        public bool IsActiveSurface
        {
            get { return (bool)GetValue(IsActiveSurfaceProperty); }
            set { SetValue(IsActiveSurfaceProperty, value); }
        }

        public bool ScrollViewerRequired { get; set; }

        public event DependencyPropertyChangedEventHandler IsActiveSurfaceChanged;
    }

    /// <summary>
    /// Activating one surface deactivates the others; only the active one is visible.
    /// </summary>
    public class RFRibbonSurfaceGridContainerControl : Grid
    {
        public RFRibbonSurfaceGridContainerControl()
        {
            SurfaceGrids.CollectionChanged += OnSurfaceGridsChanged;
        }

        public ObservableCollection<RFSurfaceGrid> SurfaceGrids { get; } = new ObservableCollection<RFSurfaceGrid>();

        private void OnSurfaceGridsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var grid in (e.NewItems ?? new RFSurfaceGrid[0]).OfType<RFSurfaceGrid>())
            {
                UIElement content = grid;
                if (grid.ScrollViewerRequired)
                {
                    content = new ScrollViewer { Content = grid, HorizontalScrollBarVisibility = ScrollBarVisibility.Auto };
                }

                grid.Visibility = grid.IsActiveSurface ? Visibility.Visible : Visibility.Collapsed;
                grid.IsActiveSurfaceChanged += OnIsActiveSurfaceChanged;
                Children.Add(content);
            }
        }

        private void OnIsActiveSurfaceChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var active = (RFSurfaceGrid)sender;
            if (!(bool)e.NewValue)
            {
                active.Visibility = Visibility.Collapsed;
                return;
            }

            foreach (var grid in SurfaceGrids.Where(g => g != active))
            {
                grid.IsActiveSurface = false;
            }

            active.Visibility = Visibility.Visible;
        }
    }
}
