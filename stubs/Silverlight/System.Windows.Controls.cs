// Stand-in for the browser plug-in runtime (a host), System.Windows.Controls: controls keep what they are given and
// show nothing.
namespace System.Windows.Controls {
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// An element whose content its XAML gives.
    /// </summary>
    public class UserControl : FrameworkElement {

        /// <summary>Gets or sets the one child element.</summary>
        public UIElement Content { get; set; }
    }

    /// <summary>
    /// A panel that stacks its children.
    /// </summary>
    public class StackPanel : FrameworkElement {

        private readonly List<UIElement> children = new List<UIElement>();

        /// <summary>Gets the child elements.</summary>
        public IList<UIElement> Children {
            get {
                return this.children;
            }
        }
    }

    /// <summary>
    /// A drop-down list with one selected item.
    /// </summary>
    public class ComboBox : FrameworkElement {

        private object selectedItem;

        /// <summary>Raised when SelectedItem changes.</summary>
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        /// <summary>Gets or sets the items; the list given is kept, so later changes to it show.</summary>
        public IEnumerable ItemsSource { get; set; }

        /// <summary>Gets or sets the selected item; a change raises SelectionChanged.</summary>
        public object SelectedItem {
            get {
                return this.selectedItem;
            }
            set {
                object removed = this.selectedItem;
                if (removed != value) {
                    this.selectedItem = value;
                    this.SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(
                        removed == null ? new object[0] : new[] { removed }, value == null ? new object[0] : new[] { value }));
                }
            }
        }
    }

    /// <summary>
    /// The data of the SelectionChanged event.
    /// </summary>
    public class SelectionChangedEventArgs : EventArgs {

        /// <summary>Creates the data with the items that left and joined the selection.</summary>
        public SelectionChangedEventArgs(IList removedItems, IList addedItems) {
            this.RemovedItems = removedItems;
            this.AddedItems = addedItems;
        }

        /// <summary>Gets the items that left the selection.</summary>
        public IList RemovedItems { get; private set; }

        /// <summary>Gets the items that joined the selection.</summary>
        public IList AddedItems { get; private set; }
    }

    /// <summary>
    /// A grid of rows, one an item.
    /// </summary>
    public class DataGrid : FrameworkElement {

        /// <summary>Gets or sets the items; the list given is kept, so later changes to it show.</summary>
        public IEnumerable ItemsSource { get; set; }
    }
}
