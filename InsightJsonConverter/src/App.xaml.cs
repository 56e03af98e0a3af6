using System.Windows;
using Newtonsoft.Json;

using InsightJsonConverter.SourceTypes;

namespace InsightJsonConverter
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
    }
}
