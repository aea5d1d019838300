/*
 * Lets the user pick a discovery target: either a row from a list of published services shown with
 * a per-row combo box of discovery addresses, or an address typed into a separate modal dialog.
 * The constructor refreshes each service's reachable addresses before the UI is built. The list
 * stays disabled and its selection handler unhooked until the window has rendered. After that,
 * list selection, combo selection and combo drop-downs all funnel into _selectedGroupLeader and
 * its DiscoveryIp, which the caller reads through SelectedGroupLeader after the dialog closes. The
 * fields holding the previous row's combo and text box drive the highlight colours, which are
 * reset to black whenever another row or a button is pressed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using Alvivia.Common.iSCSI;
using System.Windows.Controls;
using System.Collections;
using System.Windows.Markup;
using System.Windows.Input;
using System.Xml;
using System.Collections.ObjectModel;

namespace Alvivia.ConnectionManager
{
    public partial class NewDiscoveryPortalDlg : Window
    {
        /// <summary>
        /// Holds the caller's own collection instance, so rows added from the Advanced dialog also
        /// appear in the caller's list.
        /// </summary>
        private ObservableCollection<PublishedService> _groupLeaderList;
        private Dictionary<string, InitiatorPort> _initiatorPorts;
        
        /// <summary>
        /// Together with _previouslySelectedComboBox and _previouslySelectedIndex, this records the
        /// last highlighted row so its colours can be reset when the selection moves.
        /// </summary>
        private TextBox _previouslySelectedTextBox;
        private ComboBox _previouslySelectedComboBox;
        /// <summary>
        /// Set only once content has rendered; until then comboBox_SelectionChanged ignores the
        /// combo changes made while rows load.
        /// </summary>
        private bool _isRendered;
        private PublishedService _selectedGroupLeader;
        /// <summary>
        /// Null until a row is picked or an address is entered through the Advanced dialog; the
        /// caller reads it once the dialog has closed.
        /// </summary>
        public PublishedService SelectedGroupLeader { get { return _selectedGroupLeader; } }

        /// <summary>
        /// Read once; the colour logic compares Major and Minor, so 6.1 takes the first branch
        /// while 6.2 and 10.0 take the second.
        /// </summary>
        Version _version = Environment.OSVersion.Version;
        /// <summary>
        /// -1 means no row is recorded as highlighted, so the reset in UpdateComboBoxTextColor(int)
        /// is skipped only when the new index is also -1.
        /// </summary>
        private int _previouslySelectedIndex = -1;

        public NewDiscoveryPortalDlg(ObservableCollection<PublishedService> targetPortalsGroupLeaderList, 
                                     Dictionary<string, InitiatorPort> initiatorPorts)
        {
            _groupLeaderList = targetPortalsGroupLeaderList;

            _initiatorPorts = initiatorPorts;
          
            foreach (var pubService in _groupLeaderList)
            {
                // Runs before InitializeComponent so the bindings see each service's discovery
                // addresses, as filtered by the initiator ports, when the rows are first built.
                pubService.UpdateAccessibleDiscoveryIps(_initiatorPorts);                
            }
            InitializeComponent();
        }

        private void Window_Initialized(object sender, EventArgs e)
        {
            var app = Application.Current;
            // Making the main window the owner keeps this dialog above it and allows the
            // CenterOwner placement used by child dialogs.
            this.Owner = app.MainWindow;
            
            //Don't crash because of a null pointer exception if   
            //the binding to the table in the CM never completes. 
            //During copious tests, the consistently observed scenario
            //was in the CM GUI INIT  
                                    
            _discoveryListView.ItemsSource = _groupLeaderList;                     
            // Starting with no selection and the list disabled means no row can be chosen before
            // ContentRendered attaches the selection handler.
            _discoveryListView.SelectedItem = null;
            _discoveryListView.IsEnabled = false;  
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            //hitting this point in the program indicates scusessful binding and 
            //release of all GUI init resources. If need be, enable appropriate 
            //event handlers. For now, just indicate that we are ready to discover.

            Thread.Sleep(0);
            // Clearing selection here discards any row selected while the combos were loading, so
            // OK stays disabled until the user picks a row or uses Advanced.
            _discoveryListView.SelectedItem = null;
            _selectedGroupLeader = null;

            //prohibit a discovery without a manually entered ip
            _OKBtn.IsEnabled = false;            
            _discoveryListView.IsEnabled = true;
            // Attached only now so that selection changes made during loading never reach
            // UpdateComboBoxTextColor.
            _discoveryListView.SelectionChanged += _discoveryListView_SelectionChanged;
            
            _isRendered = true;
        }

        private void _AdvancedBtn_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the list selection raises SelectionChanged with index -1, which resets the
            // previously highlighted combo to black before the dialog opens.
            _discoveryListView.SelectedIndex = -1; //the advanced btn is part of the listview
            _OKBtn.IsEnabled = false;
            AdvancedDlg dlg = new AdvancedDlg();
            dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dlg.Owner = this;
            bool? dlgResult = dlg.ShowDialog();
            // ShowDialog returns true, false or null; only true with a non-null address creates a
            // row.
            if (dlgResult != null)
            {
                if (dlgResult == true && dlg.TargetPortalAddress != null)
                {
                    //set focus back to this for continued logic execution after modal dlg completes
                    this.Focus();
                    //create a new list element (row in the datagrid)
                    //and refresh the data grid (via databinding) 
                    var ip = dlg.TargetPortalAddress;
                    // The new instance becomes the selection even if an equal one is already in
                    // the list; Contains relies on PublishedService equality, so a duplicate
                    // address is not added twice.
                    _selectedGroupLeader = new PublishedService(ip, true);
                    if (!_groupLeaderList.Contains(_selectedGroupLeader))
                    { 
                        _groupLeaderList.Add(_selectedGroupLeader);
                    }
                    // OK is enabled here because an address entered through the Advanced dialog is
                    // a valid target without any row selection.
                    _OKBtn.IsEnabled = true;
                }
            }
          
        }

        private void _CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a modal window ends ShowDialog with that value for the
            // caller.
            this.DialogResult = false;
            this.Close();
        }

        private void _OKBtn_Click(object sender, RoutedEventArgs e)
        {            
            // True tells the caller to read SelectedGroupLeader.
            this.DialogResult = true;
            this.Close();
        }

        private void _CancelBtn_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Preview fires before the click and before focus moves. Passing -1 resets the last
            // highlighted combo to black unless none was recorded, and leaves
            // _previouslySelectedIndex as it is.
            UpdateComboBoxTextColor(-1);
        }

        private void _OKBtn_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            UpdateComboBoxTextColor(-1);
        }

        private void _AdvancedBtn_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            UpdateComboBoxTextColor(-1);
        }

        private void _discoveryListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {    
            // Cast from e.Source, so a SelectionChanged that bubbles up from a row's combo box
            // gives null and skips the selection update.
            ListView source = (e.Source as ListView);
            if (source != null)
            {
                // Index -1 leaves _selectedGroupLeader as it was; the call below still resets the
                // old highlight and records -1.
                if (source.SelectedIndex > -1)
                {
                    _selectedGroupLeader = (PublishedService)source.SelectedItem;
                }
            }                 
            // A null source still goes through the reset and clears the recorded combo and text
            // box.
            UpdateComboBoxTextColor(source);
        }

        
        /// <summary>
        /// Finds the selected row's container, takes its first ComboBox, copies that combo's
        /// current string into the selected service's DiscoveryIp and colours it. It then resets
        /// the previous row and records the new one. Example: moving from row 2 to row 0 colours
        /// row 0's combo, turns row 2's combo black and stores index 0. A null container gives no
        /// combos, so OK is not enabled.
        /// </summary>
        private void UpdateComboBoxTextColor(ListView lv)
        {
            ComboBox combo = null;
            TextBox _tb = null;
            int i = -1;

            if (lv != null)
            {
                i = lv.SelectedIndex;
                // The bounds check guards ContainerFromIndex against an index from a list that has
                // just changed size.
                int lastIdx = lv.Items.Count - 1;

                if (i > -1 && i <= lastIdx)
                {
                    // The container is looked up from the item generator, so index i of the
                    // selection maps to its own row even when containers are virtualized.
                    var element = lv.ItemContainerGenerator.ContainerFromIndex(i) as ListViewItem;
                    var combos = FindVisualChildren<ComboBox>(element);


                    if (combos.Count() > 0)
                    {
                        combo = combos.ElementAt(0);  //match the index of the selected item
                        // A selected row counts as a valid target only once its combo has been
                        // found, so a row whose container is not generated leaves OK disabled.
                        _OKBtn.IsEnabled = true;
                        var selectedValue = (String)combo.SelectedItem;
                        _selectedGroupLeader.DiscoveryIp = selectedValue;

                        // PART_EditableTextBox is searched by name inside the combo's template; it
                        // may be absent, hence the null checks below.
                        _tb = this.FindVisualChildByName<TextBox>(combo, "PART_EditableTextBox");
                        if (_version.Major <= 6 && _version.Minor <= 1) //windows 7 and below
                        {
                            if (_tb != null)
                            { 
                                _tb.Foreground = SystemColors.HighlightTextBrush;
                            }
                            combo.Foreground = SystemColors.HighlightTextBrush;
                        }
                        else //windows 8 and above
                        {
                            if (_tb != null)
                            {
                                _tb.Foreground = lv.Foreground;
                            }
                            combo.Foreground = lv.Foreground;
                        }
                    }
                }
            }

            // Must run before the fields are overwritten, because it reads the previous index,
            // combo and text box.
            UpdateComboBoxTextColor(i);

            _previouslySelectedIndex = i;
            _previouslySelectedComboBox = combo;
            _previouslySelectedTextBox = _tb;
        }

        /// <summary>
        /// Resets colours only when the index really changes. Reselecting the same index, or
        /// passing -1 when -1 is already recorded, leaves the highlight alone.
        /// </summary>
        private void UpdateComboBoxTextColor(int currentSelectedIndex)
        {
            //reset the textcolor of all combo boxes except the combo box that is part of the new selection
            if (_previouslySelectedIndex != currentSelectedIndex)
            {
                if (_previouslySelectedTextBox != null)
                {
                    _previouslySelectedTextBox.Foreground = Brushes.Black;
                }
                if (_previouslySelectedComboBox != null)
                {
                    _previouslySelectedComboBox.Foreground = Brushes.Black;
                }

            }
        }

        private void _discoveryListView_GotFocus(object sender, RoutedEventArgs e)
        {
            // Same version test as the other colour code; on newer systems the recorded row goes
            // back to black when the list regains focus instead of being highlighted again.
            if (_version.Major <= 6 && _version.Minor <= 1) //windows 7 and below 
            {
                if (_previouslySelectedComboBox != null)
                {
                    _previouslySelectedComboBox.Foreground = SystemColors.HighlightTextBrush;
                }
                if (_previouslySelectedTextBox != null)
                {
                    _previouslySelectedTextBox.Foreground = SystemColors.HighlightTextBrush;
                }
            }
            else //windows 8 and above 
            {
                if (_previouslySelectedComboBox != null)
                {
                    _previouslySelectedComboBox.Foreground = Brushes.Black;
                }
                if (_previouslySelectedTextBox != null)
                {
                    _previouslySelectedTextBox.Foreground = Brushes.Black;
                }
            }
        }

        private void ContentSite_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var container = (sender as ContentPresenter);
            if (container != null)
            {
                // Searches upward for an ancestor whose type is exactly ListViewItem.
                var parent = this.FindAncestorByType<ListViewItem>(container);
                if (parent != null)
                {
                    // Clearing first makes the list raise SelectionChanged even when the clicked
                    // row is already selected, so DiscoveryIp and the colours are refreshed again.
                    _discoveryListView.SelectedIndex = -1;
                    parent.IsSelected = true;
                }
            }

        }

        private void comboBox_Loaded(object sender, EventArgs e)
        {
            var combo = (sender as ComboBox);
            if (combo != null)
            {
                // Subscribed before SelectedIndex is set, so the assignment below can run
                // comboBox_SelectionChanged. Once the window has rendered, that selects this
                // combo's row and sets its DiscoveryIp.
                combo.SelectionChanged += comboBox_SelectionChanged;
                combo.SelectedIndex = 0;

                // ToggleButton, Arrow and Popup are looked up by name in the combo's template; if
                // ToggleButton is not found, none of the enabling or hover logic below runs.
                var t_btn = this.FindVisualChildByName<System.Windows.Controls.Primitives.ToggleButton>(combo, "ToggleButton");
                if (t_btn != null)
                {
                    var arrow = this.FindVisualChildByName<System.Windows.Shapes.Path>(combo, "Arrow");
                    // With only one address there is nothing to choose, so the combo is disabled
                    // and its arrow hidden; such a combo gets no hover handlers.
                    if (combo.Items.Count == 1)
                    {
                        combo.IsEnabled = false;
                        if (arrow != null)
                        { 
                            arrow.Visibility = Visibility.Hidden;
                        }
                    }
                    else
                    {
                        // These close the drop-down when the pointer leaves the combo, its button
                        // or its popup, so the list acts like a hover menu.
                        combo.MouseLeave += comboBox_MouseLeave;
                        t_btn.MouseLeave += toggleBtn_MouseLeave;
                        if (arrow != null)
                        {
                            arrow.Visibility = Visibility.Visible;
                        }

                        var popup = this.FindVisualChildByName<System.Windows.Controls.Primitives.Popup>(combo, "Popup");
                        if (popup != null)
                        {
                            popup.MouseLeave += popup_MouseLeave;
                        }
                    }
                }
                // Set after the template search, so the lookups above use whatever template was
                // applied at load time.
                combo.IsEditable = false;
                                
                if (_discoveryListView.SelectedIndex != -1)
                {
                    // Undoes any row selection caused by the SelectedIndex assignment above, so
                    // loading a row never leaves it selected.
                    _discoveryListView.SelectedIndex = -1; 
                }
            }
        }

        private void toggleBtn_MouseLeave(object sender, MouseEventArgs e)
        {
            var btn = (sender as System.Windows.Controls.Primitives.ToggleButton);
            if (btn != null)
            {
                var combo = FindAncestorByType<ComboBox>(btn);
                // Position is relative to the button: leaving through the top (Y at or above 0) or
                // either side closes the drop-down. Leaving downward within the width keeps it
                // open so the pointer can move into the list.
                var pt = e.GetPosition(btn);
                if (pt.X >= 0 && pt.X <= btn.ActualWidth)
                {
                    if (pt.Y <= 0)
                    {
                        combo.IsDropDownOpen = false;
                    }
                }
                else
                {
                    combo.IsDropDownOpen = false;
                }
            }
        }

        private void comboBox_MouseLeave(object sender, MouseEventArgs e)
        {
            var combo = (sender as ComboBox);
            if (combo != null)
            {
                if (combo.IsDropDownOpen == true)
                {
                    combo.IsDropDownOpen = false;
                }
            }
        }

        private void popup_MouseLeave(object sender, MouseEventArgs e)
        {
            var popup = (sender as System.Windows.Controls.Primitives.Popup);
            if (popup != null)
            {
                // The ComboBox is found by exact type among the popup's visual ancestors; nothing
                // happens if none is found.
                var combo = this.FindAncestorByType<ComboBox>(popup as DependencyObject);
                if (combo != null)
                {
                    ComboBox _ = (combo as ComboBox);
                    if (_ != null)
                    {
                        _.IsDropDownOpen = false;
                    }
                }

            }
        }


        private void comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changes made while rows are loading arrive before rendering and are ignored, so no
            // row is selected by loading alone.
            if (_isRendered)
            {
                var combo = (sender as ComboBox);
                if (combo != null)
                {
                    var lvItem = GetListViewItemFromComboBox(combo);
                    if (lvItem != null)
                    {
                        if (lvItem.Content != null)
                        {
                            // Selecting the row raises the list's SelectionChanged, and that
                            // handler copies the combo value again through
                            // UpdateComboBoxTextColor.
                            _discoveryListView.SelectedItem = lvItem.Content;
                            _selectedGroupLeader = (PublishedService)lvItem.Content;
                            _selectedGroupLeader.DiscoveryIp = (String)combo.SelectedItem;

                            var _tb = this.FindVisualChildByName<TextBox>(combo, "PART_EditableTextBox");
                            // Colours are applied only when the template has an editable text box;
                            // otherwise the combo keeps its current foreground.
                            if (_tb != null)
                            {
                                _tb.Foreground = SystemColors.HighlightTextBrush;
                                combo.Foreground = SystemColors.HighlightTextBrush;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the combo's parent and up to four more ancestors for a ListViewItem and returns
        /// the nearest one, or null if none is found within those five levels. The sender's type
        /// must be exactly ComboBox, so a derived combo type gives null.
        /// </summary>
        private ListViewItem GetListViewItemFromComboBox(object sender)
        {
            ListViewItem lvItem = null;
            var t = sender.GetType();
            if (sender.GetType() == typeof(ComboBox))
            {
                var combo = (ComboBox)sender;

                DependencyObject parent = VisualTreeHelper.GetParent(combo);

                ListViewItem _parent = parent as ListViewItem;
                if (_parent != null)
                {
                    lvItem = _parent;
                }
                else
                {
                    parent = VisualTreeHelper.GetParent(parent);
                    _parent = parent as ListViewItem;
                    if (_parent != null)
                    {
                        lvItem = _parent;
                    }
                    else
                    {
                        parent = VisualTreeHelper.GetParent(parent);
                        _parent = parent as ListViewItem;
                        if (_parent != null)
                        {
                            lvItem = _parent;
                        }
                        else if (parent != null)
                        {
                            parent = VisualTreeHelper.GetParent(parent);
                            _parent = parent as ListViewItem;
                            if (_parent != null)
                            {
                                lvItem = _parent;
                            }   
                            else if (parent != null)
                            {
                                parent = VisualTreeHelper.GetParent(parent);
                                _parent = parent as ListViewItem;
                                if (_parent != null)
                                {
                                    lvItem = _parent;
                                }
                            }
                        }
                    }
                }
            }
            return lvItem;
        }

        /// <summary>
        /// Opening a drop-down selects its row first, so the value picked from it applies to that
        /// row's service.
        /// </summary>
        private void comboBox_DropDownOpened(object sender, EventArgs e)
        {
            var combo = sender as ComboBox;
            if (combo != null)
            {
                SelectListViewItemFromComboBox(combo);
            }
        }

        private void SelectListViewItemFromComboBox(ComboBox comboBox)
        {
            var lvItem = GetListViewItemFromComboBox(comboBox);
            if (lvItem != null)
            {
                if (lvItem.Content != null)
                {
                    // Selecting the row raises the list's SelectionChanged, which records this
                    // combo as the highlighted one; the colours below are applied straight away as
                    // well.
                    _discoveryListView.SelectedItem = lvItem.Content;

                    var _tb = this.FindVisualChildByName<TextBox>(comboBox, "PART_EditableTextBox");
                                       
                    if (_version.Major <= 6 && _version.Minor <= 1) //windows 7 and below
                    {
                        comboBox.Foreground = SystemColors.HighlightTextBrush;

                        if (_tb != null)
                        {
                            _tb.Foreground = SystemColors.HighlightTextBrush;
                        }
                    }
                    else //windows 8 and above
                    {
                        // On newer systems the combo takes the row's own foreground instead of the
                        // system highlight colour.
                        comboBox.Foreground = lvItem.Foreground;
                        if (_tb != null)
                        {
                            _tb.Foreground = lvItem.Foreground;
                        }
                    }
                }
            }
        }
        

        /// <summary>
        /// Walks up the visual tree one parent at a time and returns the first ancestor whose
        /// runtime type is exactly T; derived types do not match. It returns null on reaching the
        /// root.
        /// </summary>
        private T FindAncestorByType<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parent = VisualTreeHelper.GetParent(child);
            
            if (parent != null)
            {
                if (parent.GetType() == typeof(T))
                {
                    return parent as T;
                }
                T ancestor = FindAncestorByType<T>(parent);
                if (ancestor != null)
                {
                    return ancestor;
                }
            }
            return null;
        }

        /// <summary>
        /// Depth-first walk that adds every descendant whose type is exactly T, in visual-tree
        /// order, into the caller's list.
        /// </summary>
        private static void FindChildren<T>(List<T> results, DependencyObject startNode) where T : DependencyObject
        {
            int count = VisualTreeHelper.GetChildrenCount(startNode);
            for (int i = 0; i < count; i++)
            {
                DependencyObject current = VisualTreeHelper.GetChild(startNode, i);
                var name = current.GetValue(FrameworkElement.NameProperty);
                if (current.GetType().Equals(typeof(T)))
                {
                    T asType = (T)current;
                    results.Add(asType);
                }
                FindChildren<T>(results, current);
            }
        }

        //see msdn forums and http://msdn.microsoft.com/en-us/library/ff521600.aspx
        private T FindVisualChildByName<T>(DependencyObject parent, string name) where T : DependencyObject
        {
            // Depth-first search by Name. The first element with that name is returned cast to T,
            // so a name match of another type returns null without searching further.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                string controlName = child.GetValue(FrameworkElement.NameProperty) as string;
                if (controlName == name)
                {
                    return child as T;
                }
                T result = FindVisualChildByName<T>(child, name);
                if (result != null)
                    return result;
            }
            return null;
        }

        /// <summary>
        /// Lazy depth-first enumeration, parent before children, matching T or any derived type. A
        /// null start node yields nothing, which covers a row container that has not been
        /// generated.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);

                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the template as indented XAML to the console, four spaces per level and each
        /// attribute on its own line; a serialization error is printed instead of thrown.
        /// </summary>
        private void Dump(string source, FrameworkTemplate template)
        {
            if (template != null)
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = new string(' ', 4);
                settings.NewLineOnAttributes = true;

                Console.WriteLine(source);

                StringBuilder sb = new StringBuilder();

                using (XmlWriter writer = XmlWriter.Create(sb, settings))
                {
                    try
                    {
                        XamlWriter.Save(template, writer);
                        Console.WriteLine(sb.ToString());
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Exception: {0}", ex.Message);
                    }
                }
            }
            else
            {
                Console.WriteLine("No Template");
            }
        }

    }
}
