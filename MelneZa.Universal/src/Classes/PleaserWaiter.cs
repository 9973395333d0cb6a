/*
 * Shows a small topmost "Please, wait" window whose title and label cycle through zero to three
 * dots every 400 ms. PleaserWaiter owns one such form and shows it on a worker thread that keeps
 * pumping messages with Application.DoEvents. EndWait closes and disposes the form and aborts that
 * thread. StartWait must come before EndWait, and because EndWait disposes the only form, each
 * PleaserWaiter serves a single wait.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using MelneZa.Universal.Classes.Private;

namespace MelneZa.Universal.Classes
{
    public class FormPleaseWait : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components;

        public FormPleaseWait()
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

        /// <summary>
        /// This is the next step of the dot cycle, from 0 to 3. DoProgress shows it and then
        /// advances it.
        /// </summary>
        int pointsToShow = 0;

        /// <summary>
        /// The first text is set before the timer starts and before the form appears, so the
        /// designer text "label1" is never shown.
        /// </summary>
        public void Show()
        {
            DoProgress();

            // Under Mono a timer started before the thread has a message queue never ticks.
            base.Show();
            this.timer1.Enabled = true;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 400;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(48, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(192, 32);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // FormPleaseWait
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(266, 56);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormPleaseWait";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormPleaseWait";
            this.TopMost = true;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPleaseWait_Closing);
            this.ResumeLayout(false);
        }
   
        private void FormPleaseWait_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.timer1.Stop();
        }
        
        private void timer1_Tick(object sender, EventArgs e)
        {
            DoProgress();
        }

        /// <summary>
        /// Each call shows the current step and moves to the next one. Step 0 shows no dots, and
        /// step 3 shows three dots and wraps back to 0.
        /// </summary>
        private void DoProgress()
        {
            switch(pointsToShow)
            {
                case 0:
                    this.Text = "Please, wait";
                    pointsToShow = 1;
                    break;
                case 1:
                    this.Text = "Please, wait .";
                    pointsToShow = 2;
                    break;
                case 2:
                    this.Text = "Please, wait ..";
                    pointsToShow = 3;
                    break;
                case 3:
                    this.Text = "Please, wait ...";
                    pointsToShow = 0;
                    break;
            }
            this.label1.Text = this.Text;
        }
    }

    public class PleaserWaiter
    {
        System.Threading.Thread thread;

        FormPleaseWait frm = new FormPleaseWait();

        public PleaserWaiter() { }

        public void StartWait()
        {
            ThreadStart ts = new ThreadStart(MainThreadLoop);
            thread = new Thread(ts);
            thread.Start();
        }

        public void EndWait()
        {   
            // The form belongs to the waiting thread, so it is closed and disposed there, before
            // that thread is aborted.
            frm.Invoke(new MethodInvoker(delegate { frm.Close(); frm.Dispose(); }));

            thread.Abort();
            thread = null;
        }

        /// <summary>
        /// The loop never exits on its own. DoEvents every 10 ms keeps the form and its timer
        /// working until EndWait aborts the thread.
        /// </summary>
        private void MainThreadLoop()
        {
            this.frm.Show();
            while (true)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
