// Stand-in for the browser plug-in runtime (a host), System.Windows: the app's lifetime, the host's side of it and a small
// XAML loader. No rendering, no layout, no binding engine.
namespace System.Windows {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using System.Xml.Linq;

    /// <summary>
    /// The running app: its lifetime events, its root visual and the host that loaded it.
    /// </summary>
    public class Application {

        private static readonly XName XamlName = XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml");

        /// <summary>
        /// Creates the app and makes it the current one.
        /// </summary>
        public Application() {
            Current = this;
            this.Host = new SilverlightHost();
        }

        /// <summary>Raised when the host starts the app.</summary>
        public event EventHandler<StartupEventArgs> Startup;

        /// <summary>Raised when the host closes the app.</summary>
        public event EventHandler Exit;

        /// <summary>Raised when an exception escapes work run by the dispatcher.</summary>
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>Gets the running app.</summary>
        public static Application Current { get; private set; }

        /// <summary>Gets the host that loaded the app.</summary>
        public SilverlightHost Host { get; private set; }

        /// <summary>Gets or sets the element the page shows.</summary>
        public UIElement RootVisual { get; set; }

        /// <summary>
        /// Reads the XAML at the component's location in the component's assembly and applies it to the component.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator) {
            string location = resourceLocator.OriginalString;
            string name = location.Substring(location.IndexOf(";component/", StringComparison.Ordinal) + ";component/".Length);
            using (Stream stream = component.GetType().Assembly.GetManifestResourceStream(name)) {
                AddChildren(component, XElement.Load(stream), component);
            }
        }

        /// <summary>
        /// The host's side: gives the app the page's address and raises Startup through the dispatcher.
        /// </summary>
        public void Start(Uri source) {
            this.Host.Source = source;
            Deployment.Current.Dispatcher.Run(delegate { this.Startup?.Invoke(this, new StartupEventArgs()); });
        }

        /// <summary>
        /// The host's side: raises Exit through the dispatcher.
        /// </summary>
        public void Stop() {
            Deployment.Current.Dispatcher.Run(delegate { this.Exit?.Invoke(this, EventArgs.Empty); });
        }

        internal bool RaiseUnhandledException(Exception exception) {
            ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs(exception);
            this.UnhandledException?.Invoke(this, e);
            return e.Handled;
        }

        private static void AddChildren(object parent, XElement element, object component) {
            // Property elements such as Application.Resources carry nothing these files use.
            foreach (XElement child in element.Elements().Where(e => !e.Name.LocalName.Contains('.'))) {
                // The default namespace and clr-namespace:System.Windows.Controls both mean the controls here.
                string ns = child.Name.NamespaceName.StartsWith("clr-namespace:", StringComparison.Ordinal)
                    ? child.Name.NamespaceName.Substring("clr-namespace:".Length).Split(';')[0] : "System.Windows.Controls";
                UIElement created = (UIElement)Activator.CreateInstance(typeof(Application).Assembly.GetType(ns + "." + child.Name.LocalName, true));
                foreach (XAttribute attribute in child.Attributes()) {
                    EventInfo eventInfo = created.GetType().GetEvent(attribute.Name.LocalName);
                    if (attribute.Name == XamlName) {
                        ((FrameworkElement)component).Names[attribute.Value] = created;
                    }
                    else if (eventInfo != null) {
                        // An event attribute names the component's handler method.
                        eventInfo.AddEventHandler(created, Delegate.CreateDelegate(eventInfo.EventHandlerType, component, attribute.Value));
                    }
                }
                if (parent is StackPanel panel) {
                    panel.Children.Add(created);
                }
                else {
                    ((UserControl)parent).Content = created;
                }
                AddChildren(created, child, component);
            }
        }
    }

    /// <summary>
    /// The host that loaded the app.
    /// </summary>
    public class SilverlightHost {

        /// <summary>Gets the address of the page that loaded the app.</summary>
        public Uri Source { get; internal set; }
    }

    /// <summary>
    /// The data of the Startup event.
    /// </summary>
    public class StartupEventArgs : EventArgs {
    }

    /// <summary>
    /// The data of the UnhandledException event.
    /// </summary>
    public class ApplicationUnhandledExceptionEventArgs : EventArgs {

        /// <summary>Creates the data for the exception that escaped.</summary>
        public ApplicationUnhandledExceptionEventArgs(Exception exception) {
            this.ExceptionObject = exception;
        }

        /// <summary>Gets the exception that escaped.</summary>
        public Exception ExceptionObject { get; private set; }

        /// <summary>Gets or sets whether a handler dealt with it; if none did, it is thrown on.</summary>
        public bool Handled { get; set; }
    }

    /// <summary>
    /// The app's deployment, which owns the dispatcher.
    /// </summary>
    public sealed class Deployment {

        private static readonly Deployment current = new Deployment();

        private readonly Dispatcher dispatcher = new Dispatcher();

        /// <summary>Gets the deployment of the running app.</summary>
        public static Deployment Current {
            get {
                return current;
            }
        }

        /// <summary>Gets the dispatcher that runs the app's work.</summary>
        public Dispatcher Dispatcher {
            get {
                return this.dispatcher;
            }
        }
    }

    /// <summary>
    /// An element of the visual tree.
    /// </summary>
    public class UIElement {
    }

    /// <summary>
    /// An element that finds the named elements its XAML created.
    /// </summary>
    public class FrameworkElement : UIElement {

        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        /// <summary>Finds the element with that x:Name, or null.</summary>
        public object FindName(string name) {
            object found;
            this.Names.TryGetValue(name, out found);
            return found;
        }
    }
}
