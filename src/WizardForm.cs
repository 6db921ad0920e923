using System.Resources;
using System.Windows.Forms;
using Wizard.Common;
using Wizard.Frames;
using System.Xml.Xsl;

namespace Wizard
{
    /// <summary>
    /// 事件代理
    /// </summary>
    /// <param name="proxyType">类型</param>
    public delegate void DeliverHandler(ProxyType proxyType);
}
