using System.Windows.Forms;
using System.Drawing.Imaging;
using Context;
using PRILARIX.RKL.Arith;
using PRILARIX.RK;

namespace PRILARIX.RK
{
}
