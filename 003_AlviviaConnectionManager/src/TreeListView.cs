using Alvivia.Common.Logging;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Alvivia.ConnectionManager
{
    /// <summary>
    /// The treelistview control
    /// </summary>
    public class TreeListView : TreeView
    {
        #region Dependecy Propertys
        /// <summary>
        /// The allows column  reorder property
        /// </summary>
        public static readonly DependencyProperty AllowsColumnReorderProperty = DependencyProperty.Register("AllowsColumnReorder", typeof(bool), typeof(TreeListView), new UIPropertyMetadata(null));

        /// <summary>
        /// The columns property
        /// </summary>
        public static readonly DependencyProperty ColumnsProperty = DependencyProperty.Register("Columns", typeof(GridViewColumnCollection), typeof(TreeListView), new UIPropertyMetadata(null));
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes static members of the <see cref="TreeListView" /> class.
        /// </summary>
        static TreeListView()
        {
            // Points the default style key at this type, so a theme style keyed by TreeListView
            // applies instead of the TreeView template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListView), new FrameworkPropertyMetadata(typeof(TreeListView)));
        }

        public TreeListView()
        {
            // Each instance gets its own collection here. A collection given as the metadata
            // default would be shared by every TreeListView.
            this.Columns = new GridViewColumnCollection();
        }
        #endregion

        #region public Properties
        /// <summary>
        /// Gets or sets the colums.
        /// </summary>
        /// <value>The colums.</value>
        public GridViewColumnCollection Columns
        {
            get
            {
                return (GridViewColumnCollection)GetValue(ColumnsProperty);
            }

            set
            {
                SetValue(ColumnsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [allows column reorder].
        /// </summary>
        /// <value><c>true</c> if [allows column reorder]; otherwise, <c>false</c>.</value>
        public bool AllowsColumnReorder
        {
            get
            {
                return (bool)GetValue(AllowsColumnReorderProperty);
            }

            set
            {
                SetValue(AllowsColumnReorderProperty, value);
            }
        }
        #endregion
    }

    /// <summary>
    /// TreeListViewExpander
    /// </summary>
    public class TreeListViewExpander : System.Windows.Controls.Primitives.ToggleButton
    {
        static BitmapImage _ExpandBtnImage;
        static BitmapImage _CollapseBtnImage;

        public TreeListViewExpander()
        {
            this.Checked += new RoutedEventHandler(TreeListViewExpander_Checked);
            this.Unchecked += new RoutedEventHandler(TreeListViewExpander_Unchecked);

            // Both images are created together in this block and shared by all expanders through
            // static fields. Freezing makes them read-only, so they can be used from any thread
            // and need no change tracking.
            if(_ExpandBtnImage == null)
            {
                _ExpandBtnImage = new BitmapImage();
                _ExpandBtnImage.BeginInit();
                _ExpandBtnImage.UriSource = new Uri("pack://application:,,,/Images/show.png");
                _ExpandBtnImage.EndInit();
                _ExpandBtnImage.Freeze();      // freezing to be thread safe

                _CollapseBtnImage = new BitmapImage();
                _CollapseBtnImage.BeginInit();
                _CollapseBtnImage.UriSource = new Uri("pack://application:,,,/Images/close.png");
                _CollapseBtnImage.EndInit();
                _CollapseBtnImage.Freeze();       // freezing to be thread safe
            }

            // Starts with the unchecked image, matching the default IsChecked of false. Later
            // changes swap the image through the Checked and Unchecked handlers.
            Image img = new Image();
            img.Source = _ExpandBtnImage;
            this.Content = img;
        }

        void TreeListViewExpander_Checked(object sender, RoutedEventArgs e)
        {

            Image img = new Image();
            img.Source = _CollapseBtnImage;
            this.Content = img;
        }

        void TreeListViewExpander_Unchecked(object sender, RoutedEventArgs e)
        {
            Image img = new Image();
            img.Source = _ExpandBtnImage;
            this.Content = img;
        }
    }

    /// <summary>
    /// class TreeListViewConverter
    /// </summary>
    public class TreeListViewConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// the indentaion (double)
        /// </summary>
        public const double Indentation = 20.0;

        /// <summary>
        /// The convert method
        /// </summary>
        /// <param name="value">The value</param>
        /// <param name="targetType">The type</param>
        /// <param name="parameter">The parent</param>
        /// <param name="culture">The CultureInfo</param>
        /// <returns>The return object</returns>
        /// <exception cref="System.NotSupportedException">is not supported exception</exception>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a double target and a DependencyObject value are accepted, and anything else
            // throws NotSupportedException. A null value returns null rather than 0.
            double retVal = 0.0;
            if (value != null)
            {
                if (targetType == typeof(double))
                {
                    if (typeof(DependencyObject).IsAssignableFrom(value.GetType()))
                    {
                        DependencyObject current = value as DependencyObject;

                        // Counts TreeViewItems from the value itself up to the root, minus one.
                        // Content of a top-level item gives 0. Content of an item nested one level
                        // down gives 20.0. An element under no TreeViewItem gives -20.0.
                        int depth = -1;
                        while (current != null)
                        {
                            if (typeof(TreeViewItem).IsAssignableFrom(current.GetType()))
                            {
                                depth++;
                            }
                            current = VisualTreeHelper.GetParent(current);
                        }
                        retVal = TreeListViewConverter.Indentation * depth;
                    }
                    else
                    {
                        throw new NotSupportedException(string.Format("Cannot convert from <{0}> to <{1}> using <TreeListViewConverter>.", value.GetType(), targetType));
                    }
                }
                else
                {
                    throw new NotSupportedException(string.Format("Cannot convert from <{0}> to <{1}> using <TreeListViewConverter>.", value.GetType(), targetType));
                }
            } 
            else
            {
                //if value is null, just return null.
                return null;
            }

            return retVal;
        }

        /// <summary>
        /// The ConvertBack is not supported.
        /// </summary>
        /// <param name="value">The value</param>
        /// <param name="targetType">The type</param>
        /// <param name="parameter">The parent</param>
        /// <param name="culture">The CultureInfo</param>
        /// <returns>The return object</returns>
        /// <exception cref="System.NotSupportedException">is not supported exception</exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: an indent cannot be mapped back to an element.
            throw new NotSupportedException("ConvertBack() method not supported.");
        }
    }
}
