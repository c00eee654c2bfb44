/*
 * Modal dialog that picks a date pattern from four drop-down lists: day, month, year and day of
 * the week. The constructor fills each list with a leading "-" item followed by its numbers or
 * weekday names, and selects "-". When OK is clicked, the click handler copies each part that is
 * not "-" into dateTime as a string, and then the OK button's DialogResult closes the form.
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
    public class makeDateForm : Form
    {
        private Panel panel1;
        private Label label4;
        private PictureBox pictureBox1;
        private Label label1;
        private ComboBox DayBox;
        private Label label2;
        private ComboBox MonthBox;
        private Label label3;
        private ComboBox YearBox;
        private Label label5;
        private ComboBox DayOfWeekBox;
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
            DayBox = new ComboBox();
            label2 = new Label();
            MonthBox = new ComboBox();
            label3 = new Label();
            YearBox = new ComboBox();
            label5 = new Label();
            DayOfWeekBox = new ComboBox();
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
            label4.Size = new Size(41, 18);
            label4.TabIndex = 9;
            label4.Text = "Дата";
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Dock = DockStyle.Right;
            pictureBox1.Image = Resources.history;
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
            label1.Size = new Size(32, 13);
            label1.TabIndex = 30;
            label1.Text = "День";
            // 
            // DayBox
            // 
            DayBox.DropDownStyle = ComboBoxStyle.DropDownList;
            DayBox.Location = new Point(140, 87);
            DayBox.Name = "DayBox";
            DayBox.Size = new Size(156, 21);
            DayBox.TabIndex = 15;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(18, 117);
            label2.Name = "label2";
            label2.Size = new Size(40, 13);
            label2.TabIndex = 31;
            label2.Text = "Месяц";
            // 
            // MonthBox
            // 
            MonthBox.DropDownStyle = ComboBoxStyle.DropDownList;
            MonthBox.Location = new Point(140, 114);
            MonthBox.Name = "MonthBox";
            MonthBox.Size = new Size(156, 21);
            MonthBox.TabIndex = 16;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(18, 144);
            label3.Name = "label3";
            label3.Size = new Size(25, 13);
            label3.TabIndex = 32;
            label3.Text = "Год";
            // 
            // YearBox
            // 
            YearBox.DropDownStyle = ComboBoxStyle.DropDownList;
            YearBox.Location = new Point(140, 141);
            YearBox.Name = "YearBox";
            YearBox.Size = new Size(156, 21);
            YearBox.TabIndex = 17;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(18, 171);
            label5.Name = "label5";
            label5.Size = new Size(70, 13);
            label5.TabIndex = 33;
            label5.Text = "День недели";
            // 
            // DayOfWeekBox
            // 
            DayOfWeekBox.DropDownStyle = ComboBoxStyle.DropDownList;
            DayOfWeekBox.Location = new Point(140, 168);
            DayOfWeekBox.Name = "DayOfWeekBox";
            DayOfWeekBox.Size = new Size(156, 21);
            DayOfWeekBox.TabIndex = 18;
            // 
            // button3
            // 
            button3.DialogResult = DialogResult.Cancel;
            button3.Location = new Point(221, 227);
            button3.Name = "button3";
            button3.Size = new Size(75, 23);
            button3.TabIndex = 21;
            button3.Text = "Отмена";
            button3.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            button2.DialogResult = DialogResult.OK;
            button2.Location = new Point(140, 227);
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
            pictureBox2.Location = new Point(-1, 201);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(795, 62);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 29;
            pictureBox2.TabStop = false;
            // 
            // makeDateForm
            // 
            AcceptButton = button2;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CancelButton = button3;
            ClientSize = new Size(308, 262);
            Controls.Add(button3);
            Controls.Add(button2);
            Controls.Add(DayOfWeekBox);
            Controls.Add(label5);
            Controls.Add(YearBox);
            Controls.Add(label3);
            Controls.Add(MonthBox);
            Controls.Add(label2);
            Controls.Add(DayBox);
            Controls.Add(label1);
            Controls.Add(panel1);
            Controls.Add(pictureBox2);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "makeDateForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Дата";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ((ISupportInitialize)(pictureBox2)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public makeDateForm()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates the boxes. Day runs 1..31 and
            // year runs 2010..2100 whatever month is chosen.
            Fill(DayBox, 1, 31);
            Fill(MonthBox, 1, 12);
            Fill(YearBox, 2010, 2100);
            DayOfWeekBox.Items.AddRange(new object[] {
            "-", "понедельник", "вторник", "среда", "четверг", "пятница", "суббота", "воскресенье"});
            DayOfWeekBox.SelectedIndex = 0;
        }

        /// <summary>
        /// The text is stored, not the index: in YearBox, index 1 is "2010". For the weekday the
        /// index itself is the number, because "-" takes index 0, so "среда" at index 3 gives "3".
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Parts left at "-" keep "-1", which means "any".
            if (DayBox.SelectedIndex > 0)
                dateTime.Day = DayBox.Text;
            if (MonthBox.SelectedIndex > 0)
                dateTime.Month = MonthBox.Text;
            if (YearBox.SelectedIndex > 0)
                dateTime.Year = YearBox.Text;
            // Days of the week are numbered 1 (Monday) to 7.
            if (DayOfWeekBox.SelectedIndex > 0)
                dateTime.DayOfWeek = Convert.ToString(DayOfWeekBox.SelectedIndex);
        }

        #region CODE
        /// <summary>
        /// Дата, выбранная пользователем; действительна после OK
        /// </summary>
        public SpiderDateTime dateTime = new SpiderDateTime();

        /// <summary>
        /// The first item, "-", leaves a part unset; the others are the numbers from..to.
        /// </summary>
        private static void Fill(ComboBox box, int from, int to)
        {
            // After this, index k above 0 holds the number from + k - 1.
            box.Items.Add("-");
            for (int i = from; i <= to; i++)
                box.Items.Add(Convert.ToString(i));
            box.SelectedIndex = 0;
        }
        #endregion
    }
}
