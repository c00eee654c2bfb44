/*
 * Shows a fixed "about" dialog with the program name and its version. The Close button calls Close
 * and is also the AcceptButton, so pressing Enter closes the dialog too.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CONFIGURATOR.Properties;

#endregion

namespace CONFIGURATOR
{
    /// <summary>
    /// О программе: имя и версия (program.AppVersion); показывается немодально
    /// </summary>
    public class aboutBoxForm : Form
    {
        private Panel panel1;
        private Label label4;
        private PictureBox pictureBox1;
        private Label label1;
        private Label label2;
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
            label1 = new Label();
            label2 = new Label();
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
            panel1.Size = new Size(308, 63);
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
            label4.Size = new Size(111, 18);
            label4.TabIndex = 9;
            label4.Text = "О программе";
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Dock = DockStyle.Right;
            pictureBox1.Image = Resources.configurator_mini;
            pictureBox1.Location = new Point(259, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Padding = new Padding(5);
            pictureBox1.Size = new Size(47, 61);
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox1.TabIndex = 8;
            pictureBox1.TabStop = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            label1.Location = new Point(18, 84);
            label1.Name = "label1";
            label1.Size = new Size(172, 16);
            label1.TabIndex = 14;
            label1.Text = "Belrovex Конфигуратор";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(18, 112);
            label2.Name = "label2";
            label2.Size = new Size(44, 13);
            label2.TabIndex = 15;
            label2.Text = "Версия";
            // 
            // button2
            // 
            button2.Location = new Point(221, 170);
            button2.Name = "button2";
            button2.Size = new Size(75, 23);
            button2.TabIndex = 16;
            button2.Text = "Закрыть";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new System.EventHandler(button2_Click);
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Resources.backline2;
            pictureBox2.Location = new Point(-1, 144);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(795, 62);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 29;
            pictureBox2.TabStop = false;
            // 
            // aboutBoxForm
            // 
            AcceptButton = button2;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(308, 205);
            Controls.Add(button2);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(panel1);
            Controls.Add(pictureBox2);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "aboutBoxForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "О программе";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ((ISupportInitialize)(pictureBox2)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public aboutBoxForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent, replacing the designer's bare label text with the
            // label plus program.AppVersion.
            label2.Text = "Версия " + program.AppVersion;
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
