/*
 * Modal dialog that picks a time pattern from hour, minute and second drop-down lists. Each list
 * starts with "-" followed by its numbers. On OK, the click handler copies each chosen part into
 * dateTime as its text, and then the button's DialogResult closes the form; Cancel leaves dateTime
 * as it was created.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CONFIGURATOR.Properties;
using DataLib;

#endregion

namespace CONFIGURATOR
{
    public class makeTimeForm : Form
    {
        private Panel panel1;
        private Label label4;
        private PictureBox pictureBox1;
        private Label label1;
        private ComboBox HourBox;
        private Label label2;
        private ComboBox MinuteBox;
        private Label label3;
        private ComboBox SecondBox;
        private Button button3;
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
            HourBox = new ComboBox();
            label2 = new Label();
            MinuteBox = new ComboBox();
            label3 = new Label();
            SecondBox = new ComboBox();
            button3 = new Button();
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
            label4.Size = new Size(49, 18);
            label4.TabIndex = 9;
            label4.Text = "Время";
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Dock = DockStyle.Right;
            pictureBox1.Image = Resources.history1;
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
            label1.Location = new Point(18, 90);
            label1.Name = "label1";
            label1.Size = new Size(33, 13);
            label1.TabIndex = 30;
            label1.Text = "Часы";
            // 
            // HourBox
            // 
            HourBox.DropDownStyle = ComboBoxStyle.DropDownList;
            HourBox.Location = new Point(140, 87);
            HourBox.Name = "HourBox";
            HourBox.Size = new Size(156, 21);
            HourBox.TabIndex = 15;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(18, 117);
            label2.Name = "label2";
            label2.Size = new Size(45, 13);
            label2.TabIndex = 31;
            label2.Text = "Минуты";
            // 
            // MinuteBox
            // 
            MinuteBox.DropDownStyle = ComboBoxStyle.DropDownList;
            MinuteBox.Location = new Point(140, 114);
            MinuteBox.Name = "MinuteBox";
            MinuteBox.Size = new Size(156, 21);
            MinuteBox.TabIndex = 16;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(18, 144);
            label3.Name = "label3";
            label3.Size = new Size(50, 13);
            label3.TabIndex = 32;
            label3.Text = "Секунды";
            // 
            // SecondBox
            // 
            SecondBox.DropDownStyle = ComboBoxStyle.DropDownList;
            SecondBox.Location = new Point(140, 141);
            SecondBox.Name = "SecondBox";
            SecondBox.Size = new Size(156, 21);
            SecondBox.TabIndex = 17;
            // 
            // button3
            // 
            button3.DialogResult = DialogResult.Cancel;
            button3.Location = new Point(221, 200);
            button3.Name = "button3";
            button3.Size = new Size(75, 23);
            button3.TabIndex = 21;
            button3.Text = "Отмена";
            button3.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            button2.DialogResult = DialogResult.OK;
            button2.Location = new Point(140, 200);
            button2.Name = "button2";
            button2.Size = new Size(75, 23);
            button2.TabIndex = 20;
            button2.Text = "OK";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new System.EventHandler(button2_Click);
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Resources.backline2;
            pictureBox2.Location = new Point(-1, 174);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(795, 62);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 29;
            pictureBox2.TabStop = false;
            // 
            // makeTimeForm
            // 
            AcceptButton = button2;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CancelButton = button3;
            ClientSize = new Size(308, 235);
            Controls.Add(button3);
            Controls.Add(button2);
            Controls.Add(SecondBox);
            Controls.Add(label3);
            Controls.Add(MinuteBox);
            Controls.Add(label2);
            Controls.Add(HourBox);
            Controls.Add(label1);
            Controls.Add(panel1);
            Controls.Add(pictureBox2);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "makeTimeForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Время";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ((ISupportInitialize)(pictureBox2)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public makeTimeForm()
        {
            InitializeComponent();
            Fill(HourBox, 0, 23);
            Fill(MinuteBox, 0, 59);
            Fill(SecondBox, 0, 59);
        }

        /// <summary>
        /// Index and value differ by one: HourBox index 1 is "0" and index 24 is "23", so the text
        /// is stored rather than the index.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Parts left at "-" keep "-1", which means "any".
            if (HourBox.SelectedIndex > 0)
                dateTime.Hour = HourBox.Text;
            if (MinuteBox.SelectedIndex > 0)
                dateTime.Minute = MinuteBox.Text;
            if (SecondBox.SelectedIndex > 0)
                dateTime.Second = SecondBox.Text;
        }

        #region CODE
        /// <summary>
        /// Время, выбранное пользователем; действительно после OK
        /// </summary>
        public SpiderDateTime dateTime = new SpiderDateTime();

        /// <summary>
        /// The first item, "-", leaves a part unset; the others are the numbers from..to.
        /// </summary>
        private static void Fill(ComboBox box, int from, int to)
        {
            // Selecting index 0 makes every box start at "-", so an untouched box sets nothing.
            box.Items.Add("-");
            for (int i = from; i <= to; i++)
                box.Items.Add(Convert.ToString(i));
            box.SelectedIndex = 0;
        }
        #endregion
    }
}
