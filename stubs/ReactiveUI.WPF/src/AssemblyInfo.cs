// Stand-in for ReactiveUI.WPF's XAML namespace: maps http://reactiveui.net to the ReactiveUI namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://reactiveui.net", "ReactiveUI")]
[assembly: XmlnsPrefix("http://reactiveui.net", "rxui")]
