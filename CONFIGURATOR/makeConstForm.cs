/*
 * Modal dialog that asks for one numeric constant, which is an integer or a real number depending
 * on ValueType. The caller sets ValueType, MinValue and MaxValue before showing the form, because
 * the Load handler builds the prompt from them. On OK, CheckValue parses the text into value and
 * checks the range. Only a passing value sets DialogResult to OK, so the caller should read value
 * only after that result.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using CONFIGURATOR.Properties;

#endregion

namespace CONFIGURATOR
{
    /// <summary>
    /// Тип вводимой константы
    /// </summary>
    public enum ConstType
    {
        Int,
        Float
    }

    public class makeConstForm : Form
    {
        private Panel panel1;
        private Label label4;
        private PictureBox pictureBox1;
        private TextBox ValueBox;
        private Label label1;
        private Label label2;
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
            ValueBox = new TextBox();
            label1 = new Label();
            label2 = new Label();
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
            label4.Size = new Size(81, 18);
            label4.TabIndex = 9;
            label4.Text = "Значение";
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Dock = DockStyle.Right;
            pictureBox1.Image = Resources.edit;
            pictureBox1.Location = new Point(259, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Padding = new Padding(5);
            pictureBox1.Size = new Size(47, 61);
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox1.TabIndex = 8;
            pictureBox1.TabStop = false;
            // 
            // ValueBox
            // 
            ValueBox.Location = new Point(140, 87);
            ValueBox.MaxLength = 20;
            ValueBox.Name = "ValueBox";
            ValueBox.Size = new Size(156, 20);
            ValueBox.TabIndex = 15;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(18, 90);
            label1.Name = "label1";
            label1.Size = new Size(55, 13);
            label1.TabIndex = 14;
            label1.Text = "Значение";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(18, 116);
            label2.Name = "label2";
            label2.Size = new Size(0, 13);
            label2.TabIndex = 18;
            // 
            // button3
            // 
            button3.DialogResult = DialogResult.Cancel;
            button3.Location = new Point(221, 165);
            button3.Name = "button3";
            button3.Size = new Size(75, 23);
            button3.TabIndex = 17;
            button3.Text = "Отмена";
            button3.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            button2.Location = new Point(140, 165);
            button2.Name = "button2";
            button2.Size = new Size(75, 23);
            button2.TabIndex = 16;
            button2.Text = "OK";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new System.EventHandler(button2_Click);
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Resources.backline2;
            pictureBox2.Location = new Point(-1, 139);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(795, 62);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 29;
            pictureBox2.TabStop = false;
            // 
            // makeConstForm
            // 
            AcceptButton = button2;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CancelButton = button3;
            ClientSize = new Size(308, 200);
            Controls.Add(label2);
            Controls.Add(button3);
            Controls.Add(button2);
            Controls.Add(ValueBox);
            Controls.Add(label1);
            Controls.Add(panel1);
            Controls.Add(pictureBox2);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "makeConstForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Значение";
            Load += new System.EventHandler(makeConstForm_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ((ISupportInitialize)(pictureBox2)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public makeConstForm()
        {
            InitializeComponent();
        }

        // The OK button carries no DialogResult: under Mono a button's DialogResult closes the
        // dialog before its Click handler runs, so a refused value could not keep it open.
        private void button2_Click(object sender, EventArgs e)
        {
            if (!CheckValue())
            {
                MessageBox.Show("Введите " + RangeText(), "Ошибка", MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                // The dialog stays open with DialogResult unset, and the box is colored to mark
                // the refused text.
                ValueBox.BackColor = NameCheck.Refused;
            }
            else
                DialogResult = DialogResult.OK;
        }

        #region CODE
        public ConstType ValueType = ConstType.Int;

        /// <summary>
        /// Left unset, the range is that of the controller's float, so any number of the type
        /// passes; an integer is limited by Int32 as well.
        /// </summary>
        public double MinValue = float.MinValue;
        public double MaxValue = float.MaxValue;

        /// <summary>
        /// Введённое значение, действительно после OK
        /// </summary>
        public double value;

        /// <summary>
        /// Reads ValueBox into value: an integer for Int, a number with "," or "." for Float.
        /// False when the text is no such number or lies outside [MinValue, MaxValue].
        /// </summary>
        private bool CheckValue()
        {
            try
            {
                // Convert.ToInt32 reads with the current culture and throws on empty text, on a
                // fraction such as "1.5", or on a number past Int32 such as "2147483648"; the
                // catch turns each of these into false.
                if (ValueType == ConstType.Int)
                    value = Convert.ToInt32(ValueBox.Text);
                else
                    value = double.Parse(ValueBox.Text.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            catch
            {
                return false;
            }
            // With the default bounds any Int32 passes, since float's range is wider. With
            // MinValue 0 and MaxValue 100, "150" parses but is refused here.
            return value >= MinValue && value <= MaxValue;
        }

        private string RangeText()
        {
            string text = ValueType == ConstType.Int ? "целое число" : "вещественное число";
            // The range is named only when a bound was changed; for example, Int with bounds 0 and
            // 100 gives "целое число от 0 до 100".
            if (MinValue != float.MinValue || MaxValue != float.MaxValue)
                text += " от " + Convert.ToString(MinValue) + " до " + Convert.ToString(MaxValue);
            return text;
        }

        private void makeConstForm_Load(object sender, EventArgs e)
        {
            label2.Text = "Введите " + RangeText();
        }
        #endregion
    }
}
