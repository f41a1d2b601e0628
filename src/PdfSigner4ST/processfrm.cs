/*
 * Shows a borderless loading panel while a BackgroundWorker runs and closes itself when the worker
 * completes; progress events are received but ignored.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace PdfSigner4ST
{
    public partial class processfrm : Form
    {
        BackgroundWorker backgroundWorker1;
        public processfrm(BackgroundWorker backgroundWorker1)
        {
            InitializeComponent();
            this.backgroundWorker1 = backgroundWorker1;
            // Handlers are attached in the constructor, so the form must exist before the worker
            // finishes for the completion to close it.
            this.backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Close();
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }
    }
}
