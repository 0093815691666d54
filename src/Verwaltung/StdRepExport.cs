/*
 * A form with no controls or behaviour beyond designer setup: it creates an empty components
 * container, uses font scaling and sets its caption.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PRILARIX.RK;
using PRILARIX.RK.Data;
using static PRILARIX.RK.Data.AppConfig;
using static PRILARIX.RK.Data.rkData;

using combit.ListLabel17;
using Microsoft.Win32;

namespace PRILARIX.RK.Verwaltung
{
    public class StdRepExport : Form
    {
        private System.ComponentModel.IContainer components = null;

        public StdRepExport()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designcode

        /// <summary>
        /// The container created here is the one Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "StdRepExport";
        }

        #endregion
    }
}
