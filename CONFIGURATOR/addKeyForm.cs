/*
 * Dialog that either adds a new Key to MainForm.DataBase or edits KeyToShow in place, as
 * NewKeyForm decides. Each change of the name box refreshes dublicateName through
 * NameCheck.IsDuplicate. On OK, NameCheck.Refuses can keep the dialog open, and an edit also
 * renames the key in scripts.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CONFIGURATOR.Properties;
using DataLib;

#endregion

namespace CONFIGURATOR
{
    public class addKeyForm : Form
    {
        private Panel panel1;
        private Label label4;
        private PictureBox pictureBox1;
        private TextBox NameBox;
        private Label label1;
        private Label label2;
        private NumericUpDown RegHBox;
        private Label label3;
        private NumericUpDown RegLBox;
        private Button button3;
        private Button button2;
        private Label label5;
        private TextBox CommentBox;
        private PictureBox pictureBox2;
        public Key KeyToShow;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter runs button2_Click through AcceptButton, so it passes the same name check. Escape
        /// and the cancel button close with Cancel and change nothing.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel();
            label4 = new Label();
            pictureBox1 = new PictureBox();
            NameBox = new TextBox();
            label1 = new Label();
            label2 = new Label();
            RegHBox = new NumericUpDown();
            label3 = new Label();
            RegLBox = new NumericUpDown();
            button3 = new Button();
            button2 = new Button();
            label5 = new Label();
            CommentBox = new TextBox();
            pictureBox2 = new PictureBox();
            panel1.SuspendLayout();
            ((ISupportInitialize)(pictureBox1)).BeginInit();
            ((ISupportInitialize)(RegHBox)).BeginInit();
            ((ISupportInitialize)(RegLBox)).BeginInit();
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
            label4.Size = new Size(44, 18);
            label4.TabIndex = 9;
            label4.Text = "Ключ";
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Dock = DockStyle.Right;
            pictureBox1.Image = Resources.key_icon;
            pictureBox1.Location = new Point(259, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Padding = new Padding(5);
            pictureBox1.Size = new Size(47, 61);
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox1.TabIndex = 8;
            pictureBox1.TabStop = false;
            // 
            // NameBox
            // 
            NameBox.Location = new Point(140, 87);
            NameBox.MaxLength = 20;
            NameBox.Name = "NameBox";
            NameBox.Size = new Size(156, 20);
            NameBox.TabIndex = 15;
            NameBox.TextChanged += new System.EventHandler(NameBox_TextChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(18, 90);
            label1.Name = "label1";
            label1.Size = new Size(80, 13);
            label1.TabIndex = 14;
            label1.Text = "Имя ключа";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(18, 117);
            label2.Name = "label2";
            label2.Size = new Size(97, 13);
            label2.TabIndex = 30;
            label2.Text = "Старший регистр";
            // 
            // RegHBox
            // 
            RegHBox.Location = new Point(140, 114);
            RegHBox.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            RegHBox.Name = "RegHBox";
            RegHBox.Size = new Size(156, 20);
            RegHBox.TabIndex = 16;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(18, 144);
            label3.Name = "label3";
            label3.Size = new Size(99, 13);
            label3.TabIndex = 31;
            label3.Text = "Младший регистр";
            // 
            // RegLBox
            // 
            RegLBox.Location = new Point(140, 141);
            RegLBox.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            RegLBox.Name = "RegLBox";
            RegLBox.Size = new Size(156, 20);
            RegLBox.TabIndex = 17;
            // 
            // button3
            // 
            button3.DialogResult = DialogResult.Cancel;
            button3.Location = new Point(221, 320);
            button3.Name = "button3";
            button3.Size = new Size(75, 23);
            button3.TabIndex = 21;
            button3.Text = "Отмена";
            button3.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            button2.Location = new Point(140, 320);
            button2.Name = "button2";
            button2.Size = new Size(75, 23);
            button2.TabIndex = 20;
            button2.Text = "OK";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new System.EventHandler(button2_Click);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(18, 171);
            label5.Name = "label5";
            label5.Size = new Size(106, 13);
            label5.TabIndex = 28;
            label5.Text = "Описание ключа";
            // 
            // CommentBox
            // 
            CommentBox.Location = new Point(16, 187);
            CommentBox.MaxLength = 200;
            CommentBox.Multiline = true;
            CommentBox.Name = "CommentBox";
            CommentBox.Size = new Size(275, 86);
            CommentBox.TabIndex = 19;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Resources.backline2;
            pictureBox2.Location = new Point(-1, 294);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(795, 62);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 29;
            pictureBox2.TabStop = false;
            // 
            // addKeyForm
            // 
            AcceptButton = button2;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CancelButton = button3;
            ClientSize = new Size(308, 355);
            Controls.Add(label5);
            Controls.Add(CommentBox);
            Controls.Add(button3);
            Controls.Add(button2);
            Controls.Add(RegLBox);
            Controls.Add(label3);
            Controls.Add(RegHBox);
            Controls.Add(label2);
            Controls.Add(NameBox);
            Controls.Add(label1);
            Controls.Add(panel1);
            Controls.Add(pictureBox2);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "addKeyForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Ключ";
            Load += new System.EventHandler(addKeyForm_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ((ISupportInitialize)(RegHBox)).EndInit();
            ((ISupportInitialize)(RegLBox)).EndInit();
            ((ISupportInitialize)(pictureBox2)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public addKeyForm()
        {
            InitializeComponent();
        }

        // The OK button carries no DialogResult: under Mono a button's DialogResult closes the
        // dialog before its Click handler runs, so a refused name could not keep it open.
        private void button2_Click(object sender, System.EventArgs e)
        {
            // When Refuses returns true, returning leaves DialogResult unset, so the dialog stays
            // open for correction.
            if (NameCheck.Refuses(NameBox, dublicateName, "Имя ключа не должно быть пустым"))
                return;
            if (NewKeyForm)
                MainForm.DataBase.Add(new Key(NameBox.Text, CommentBox.Text, (int)RegHBox.Value, (int)RegLBox.Value));
            else
            {
                // This must run while KeyToShow still has its old name, because the next line
                // replaces it.
                NameCheck.RenameInScripts(KeyToShow.Name, NameBox.Text);
                KeyToShow.Name = NameBox.Text;
                KeyToShow.Comment = CommentBox.Text;
                // The casts cannot overflow, since both boxes range from 0 to int.MaxValue.
                KeyToShow.RegH = (int)RegHBox.Value;
                KeyToShow.RegL = (int)RegLBox.Value;
            }
            DialogResult = DialogResult.OK;
        }

        private void NameBox_TextChanged(object sender, System.EventArgs e)
        {
            dublicateName = NameCheck.IsDuplicate(NameBox, NewKeyForm ? null : KeyToShow.Name);
        }

        #region CODE
        private bool dublicateName = false;
        public bool NewKeyForm = true;

        /// <summary>
        /// KeyToShow and NewKeyForm must be set before the form is shown.
        /// </summary>
        private void addKeyForm_Load(object sender, System.EventArgs e)
        {
            if (!NewKeyForm)
            {
                // Setting the text fires NameBox_TextChanged, so dublicateName is computed against
                // KeyToShow.Name before the user types anything.
                NameBox.Text = KeyToShow.Name;
                CommentBox.Text = KeyToShow.Comment;
                // NumericUpDown throws if RegH or RegL is negative, because both boxes have a
                // minimum of 0.
                RegHBox.Value = KeyToShow.RegH;
                RegLBox.Value = KeyToShow.RegL;
            }
        }
        #endregion
    }
}
