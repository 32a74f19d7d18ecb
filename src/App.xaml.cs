using System.Windows;

namespace NopTranslate
{
    public partial class App : Application
    {
    }
}
