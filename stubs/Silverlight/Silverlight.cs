// Stand-in for the Silverlight 2 runtime and its browser plug-in: only the members that src/ calls.
// Nothing is drawn; the XAML loader builds the element tree, and the browser window writes its script to
// standard error.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Windows.Controls;

namespace System.Windows
{
    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public UIElement RootVisual { get; set; }

        /// <summary>
        /// The plug-in's part: raises Startup with the host page's init parameters. An exception that
        /// escapes Startup goes to UnhandledException, and is thrown on when no handler set Handled.
        /// </summary>
        public void Start(IDictionary<string, string> initParams)
        {
            try
            {
                Startup?.Invoke(this, new StartupEventArgs { InitParams = initParams });
            }
            catch (Exception exception)
            {
                var args = new ApplicationUnhandledExceptionEventArgs(exception);
                UnhandledException?.Invoke(this, args);
                if (!args.Handled)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Builds the element tree of the XAML that "/Assembly;component/File.xaml" names, an embedded
        /// resource of that assembly, below the component that is its root element.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            using var stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]);
            var names = new Dictionary<string, object>();
            if (component is FrameworkElement root)
            {
                root.NameScope = names;
            }
            AddChildren(component, XElement.Load(stream), names);
        }

        private static void AddChildren(object parent, XElement xaml, Dictionary<string, object> names)
        {
            foreach (XElement element in xaml.Elements().Where(element => !element.Name.LocalName.Contains('.')))
            {
                string typeName = "System.Windows.Controls." + element.Name.LocalName + ", " + typeof(Control).Assembly.FullName;
                if (element.Name.NamespaceName.StartsWith("clr-namespace:"))
                {
                    string[] clr = element.Name.NamespaceName.Split(';');
                    typeName = clr[0].Substring("clr-namespace:".Length) + "." + element.Name.LocalName + ", " + clr[1].Substring("assembly=".Length);
                }
                object child = Activator.CreateInstance(Type.GetType(typeName, true));
                string name = (string)element.Attribute(XNamespace.Get("http://schemas.microsoft.com/winfx/2006/xaml") + "Name");
                if (name != null)
                {
                    names[name] = child;
                }
                if (parent is Panel panel)
                {
                    panel.Children.Add((UIElement)child);
                }
                else
                {
                    parent.GetType().GetProperty("Content").SetValue(parent, child);
                }
                AddChildren(child, element, names);
            }
        }
    }

    public class StartupEventArgs : EventArgs
    {
        public IDictionary<string, string> InitParams { get; internal set; }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exceptionObject)
        {
            ExceptionObject = exceptionObject;
        }

        public Exception ExceptionObject { get; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Threading.Dispatcher Dispatcher { get; } = new Threading.Dispatcher();
    }

    public struct Thickness
    {
        public Thickness(double uniformLength)
        {
            Left = Top = Right = Bottom = uniformLength;
        }

        public double Left { get; }
        public double Top { get; }
        public double Right { get; }
        public double Bottom { get; }
    }

    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        internal Dictionary<string, object> NameScope { get; set; }

        public double MinHeight { get; set; }
        public Thickness Margin { get; set; }

        public object FindName(string name)
        {
            return NameScope != null && NameScope.TryGetValue(name, out object element) ? element : null;
        }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        /// <summary>Runs the action at once: the stand-in has no message loop.</summary>
        public void BeginInvoke(Action action)
        {
            action();
        }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class UserControl : Control
    {
        public UIElement Content { get; set; }
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        /// <summary>Runs no script: writes it to standard error, where a browser's console would show it.</summary>
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

// Page.xaml.cs names these namespaces in using directives and calls nothing in them.
namespace System.Windows.Ink { public class Stroke { } }
namespace System.Windows.Media.Animation { public class Storyboard { } }
namespace System.Windows.Shapes { public class Rectangle { } }
namespace System.Windows.Controls.Primitives { public class Popup { } }
namespace System.Windows.Resources { public class StreamResourceInfo { } }
