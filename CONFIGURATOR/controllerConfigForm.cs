/*
 * Read-only dialog that shows the controller's network settings. On load it asks
 * MainForm.Service.PLCDriver to write its Ethernet configuration to a file in the temp folder. It
 * then copies that file's text into InfoBox, or shows the driver's error message if the request
 * fails. The single button closes the dialog with OK.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CONFIGURATOR.Properties;

#endregion

namespace CONFIGURATOR
{
    public class controllerConfigForm : Form
    {
        private Panel panel1;
        private Label label4;
        private PictureBox pictureBox1;
        private TextBox InfoBox;
        private Button button2;
        private PictureBox pictureBox2;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panel1 = new Panel();
            label4 = new Label();
            pictureBox1 = new PictureBox();
            InfoBox = new TextBox();
            button2 = new Button();
            pictureBox2 = new PictureBox();
            panel1.SuspendLayout();
            ((ISupportInitialize)(pictureBox1)).BeginInit();
            ((ISupportInitialize)(pictureBox2)).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.BackgroundImage = Resources.superblueback21;
            panel1.BackgroundImageLayout = ImageLayout.None;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(label4);
            panel1.Controls.Add(pictureBox1);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(368, 63);
            panel1.TabIndex = 11;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = Color.Transparent;
            label4.Font = new Font("Tahoma", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            label4.ForeColor = Color.White;
            label4.Location = new Point(12, 20);
            label4.Name = "label4";
            label4.Size = new Size(220, 18);
            label4.TabIndex = 9;
            label4.Text = "Настройка контроллера";
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Dock = DockStyle.Right;
            pictureBox1.Image = Resources.kcmpci;
            pictureBox1.Location = new Point(319, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Padding = new Padding(5);
            pictureBox1.Size = new Size(47, 61);
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox1.TabIndex = 8;
            pictureBox1.TabStop = false;
            // 
            // InfoBox
            // 
            InfoBox.BackColor = Color.White;
            InfoBox.Location = new Point(12, 78);
            InfoBox.Multiline = true;
            InfoBox.Name = "InfoBox";
            InfoBox.ReadOnly = true;
            InfoBox.ScrollBars = ScrollBars.Vertical;
            InfoBox.Size = new Size(344, 173);
            InfoBox.TabIndex = 15;
            InfoBox.TabStop = false;
            // 
            // button2
            // 
            button2.DialogResult = DialogResult.OK;
            button2.Location = new Point(281, 273);
            button2.Name = "button2";
            button2.Size = new Size(75, 23);
            button2.TabIndex = 16;
            button2.Text = "Закрыть";
            button2.UseVisualStyleBackColor = true;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Resources.backline2;
            pictureBox2.Location = new Point(-1, 262);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(795, 62);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 29;
            pictureBox2.TabStop = false;
            // 
            // controllerConfigForm
            // 
            AcceptButton = button2;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(368, 308);
            Controls.Add(button2);
            Controls.Add(InfoBox);
            Controls.Add(panel1);
            Controls.Add(pictureBox2);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "controllerConfigForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Настройка контроллера";
            Load += new System.EventHandler(controllerConfigForm_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ((ISupportInitialize)(pictureBox2)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public controllerConfigForm()
        {
            InitializeComponent();
        }

        #region CODE
        /// <summary>
        /// Сетевые настройки контроллера в том виде, в каком их отдаёт драйвер.
        /// </summary>
        private void controllerConfigForm_Load(object sender, System.EventArgs e)
        {
            // The driver writes its output to a file, so a fixed path in the temp folder is passed
            // for it to fill.
            string file = Path.Combine(Path.GetTempPath(), "PLC_EthernetConfig.txt");
            // A false result means the controller gave no configuration, so ErrorMessage is shown
            // instead of reading the file.
            if (MainForm.Service.PLCDriver.GetEthernetConfig(file))
                InfoBox.Text = File.ReadAllText(file);
            else
                InfoBox.Text = "Контроллер не отвечает: " + MainForm.Service.PLCDriver.ErrorMessage;
        }
        #endregion
    }
}
