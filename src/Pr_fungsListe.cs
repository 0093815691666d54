using System.Windows.Forms;
using System.Drawing.Imaging;
using PRILARIX.RK.Context;
using PRILARIX.RK;

namespace PRILARIX.RK
{
}
