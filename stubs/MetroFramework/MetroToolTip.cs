// Stand-in for MetroFramework's MetroToolTip (MetroFramework is not served by the NuGet registry here):
// a plain Windows Forms ToolTip, so that Notificacao's "Dispensar" tip still shows.
namespace MetroFramework.Components
{
    public class MetroToolTip : System.Windows.Forms.ToolTip
    {
    }
}
