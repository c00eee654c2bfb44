/*
 * Dialog that either adds a new SMS to MainForm.DataBase or edits SmsToShow in place, as
 * NewSmsForm decides. Each change of the name box refreshes dublicateName through
 * NameCheck.IsDuplicate. On OK, NameCheck.Refuses can keep the dialog open, and an edit also
 * renames the entry in scripts.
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
    public class addSmsForm : Form
    {
        private Panel panel1;
        private Label label4;
        private PictureBox pictureBox1;
        private TextBox NameBox;
        private Label label1;
        private Label label2;
        private TextBox PhoneBox;
        private Label label3;
        private TextBox MessageTextBox;
        private Button button3;
        private Button button2;
        private Label label5;
        private TextBox CommentBox;
        private PictureBox pictureBox2;
        public SMS SmsToShow;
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
        /// The message box limits typing to 70 characters to match its label. Enter runs
        /// button2_Click through AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel();
            label4 = new Label();
            pictureBox1 = new PictureBox();
            NameBox = new TextBox();
            label1 = new Label();
            label2 = new Label();
            PhoneBox = new TextBox();
            label3 = new Label();
            MessageTextBox = new TextBox();
            button3 = new Button();
            button2 = new Button();
            label5 = new Label();
            CommentBox = new TextBox();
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
            label4.Size = new Size(116, 18);
            label4.TabIndex = 9;
            label4.Text = "СМС сообщение";
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Dock = DockStyle.Right;
            pictureBox1.Image = Resources.mail_generic;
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
            label1.Size = new Size(76, 13);
            label1.TabIndex = 14;
            label1.Text = "Имя СМС";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(18, 117);
            label2.Name = "label2";
            label2.Size = new Size(95, 13);
            label2.TabIndex = 30;
            label2.Text = "Номер телефона";
            // 
            // PhoneBox
            // 
            PhoneBox.Location = new Point(140, 114);
            PhoneBox.MaxLength = 20;
            PhoneBox.Name = "PhoneBox";
            PhoneBox.Size = new Size(156, 20);
            PhoneBox.TabIndex = 16;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(18, 144);
            label3.Name = "label3";
            label3.Size = new Size(172, 13);
            label3.TabIndex = 31;
            label3.Text = "Текст сообщения (до 70 знаков)";
            // 
            // MessageTextBox
            // 
            MessageTextBox.Location = new Point(16, 160);
            MessageTextBox.MaxLength = 70;
            MessageTextBox.Multiline = true;
            MessageTextBox.Name = "MessageTextBox";
            MessageTextBox.Size = new Size(275, 48);
            MessageTextBox.TabIndex = 17;
            // 
            // button3
            // 
            button3.DialogResult = DialogResult.Cancel;
            button3.Location = new Point(221, 361);
            button3.Name = "button3";
            button3.Size = new Size(75, 23);
            button3.TabIndex = 20;
            button3.Text = "Отмена";
            button3.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            button2.Location = new Point(140, 361);
            button2.Name = "button2";
            button2.Size = new Size(75, 23);
            button2.TabIndex = 19;
            button2.Text = "OK";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new System.EventHandler(button2_Click);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(18, 218);
            label5.Name = "label5";
            label5.Size = new Size(87, 13);
            label5.TabIndex = 28;
            label5.Text = "Описание СМС";
            // 
            // CommentBox
            // 
            CommentBox.Location = new Point(16, 234);
            CommentBox.MaxLength = 200;
            CommentBox.Multiline = true;
            CommentBox.Name = "CommentBox";
            CommentBox.Size = new Size(275, 80);
            CommentBox.TabIndex = 18;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Resources.backline2;
            pictureBox2.Location = new Point(-1, 335);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(795, 62);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 29;
            pictureBox2.TabStop = false;
            // 
            // addSmsForm
            // 
            AcceptButton = button2;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CancelButton = button3;
            ClientSize = new Size(308, 396);
            Controls.Add(label5);
            Controls.Add(CommentBox);
            Controls.Add(button3);
            Controls.Add(button2);
            Controls.Add(MessageTextBox);
            Controls.Add(label3);
            Controls.Add(PhoneBox);
            Controls.Add(label2);
            Controls.Add(NameBox);
            Controls.Add(label1);
            Controls.Add(panel1);
            Controls.Add(pictureBox2);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "addSmsForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "СМС";
            Load += new System.EventHandler(addSmsForm_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ((ISupportInitialize)(pictureBox2)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public addSmsForm()
        {
            InitializeComponent();
        }

        // The OK button carries no DialogResult: under Mono a button's DialogResult closes the
        // dialog before its Click handler runs, so a refused name could not keep it open.
        private void button2_Click(object sender, System.EventArgs e)
        {
            // A true result returns without setting DialogResult, so the dialog stays open for
            // correction.
            if (NameCheck.Refuses(NameBox, dublicateName, "Имя СМС не должно быть пустым"))
                return;
            if (NewSmsForm)
                MainForm.DataBase.Add(new SMS(NameBox.Text, CommentBox.Text, MessageTextBox.Text, PhoneBox.Text));
            else
            {
                // This must run while SmsToShow still has its old name, because the next line
                // replaces it.
                NameCheck.RenameInScripts(SmsToShow.Name, NameBox.Text);
                SmsToShow.Name = NameBox.Text;
                SmsToShow.Comment = CommentBox.Text;
                // The message and phone number are written together in one SetAll call, after the
                // name and comment.
                SmsToShow.SetAll(MessageTextBox.Text, PhoneBox.Text);
            }
            DialogResult = DialogResult.OK;
        }

        private void NameBox_TextChanged(object sender, System.EventArgs e)
        {
            // In edit mode this reads SmsToShow.Name, so SmsToShow must be set whenever NewSmsForm
            // is false.
            dublicateName = NameCheck.IsDuplicate(NameBox, NewSmsForm ? null : SmsToShow.Name);
        }

        #region CODE
        private bool dublicateName = false;
        public bool NewSmsForm = true;

        /// <summary>
        /// SmsToShow and NewSmsForm must be set before the form is shown.
        /// </summary>
        private void addSmsForm_Load(object sender, System.EventArgs e)
        {
            if (!NewSmsForm)
            {
                // This fires NameBox_TextChanged, so dublicateName is set before the user types
                // anything.
                NameBox.Text = SmsToShow.Name;
                CommentBox.Text = SmsToShow.Comment;
                PhoneBox.Text = SmsToShow.PhoneNumber;
                MessageTextBox.Text = SmsToShow.Message;
            }
        }
        #endregion
    }
}
