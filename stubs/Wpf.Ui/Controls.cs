// Stand-in for the WPF-UI control library (xmlns http://schemas.lepo.co/wpfui/2022/xaml), which
// the package registry does not serve. It holds only what LanleTia's XAML and code use, built on
// WPF's own controls; purely visual settings are kept as plain properties and do nothing.
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.lepo.co/wpfui/2022/xaml", "Wpf.Ui.Controls")]

namespace Wpf.Ui.Controls
{
    public class FluentWindow : Window
    {
        public bool ExtendsContentIntoTitleBar { get; set; }
    }

    public class TextBox : System.Windows.Controls.TextBox
    {
    }

    public class TextBlock : System.Windows.Controls.TextBlock
    {
    }

    /// <summary>
    /// WPF's PasswordBox is sealed, so this wraps one: it masks what is typed and hands on its
    /// Password.
    /// </summary>
    public class PasswordBox : System.Windows.Controls.ContentControl
    {
        private readonly System.Windows.Controls.PasswordBox _box = new System.Windows.Controls.PasswordBox();

        public PasswordBox()
        {
            Content = _box;
        }

        public string Password
        {
            get => _box.Password;
            set => _box.Password = value;
        }
    }

    public class ToggleSwitch : System.Windows.Controls.CheckBox
    {
    }

    public class Image : System.Windows.Controls.Image
    {
        public CornerRadius CornerRadius { get; set; }
    }
}
