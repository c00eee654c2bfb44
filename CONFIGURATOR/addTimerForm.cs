/*
 * Runs a Windows Forms dialog that either adds a new delay timer to MainForm.DataBase or edits the
 * name and comment of an existing one. Before showing it, the caller sets NewTimerForm, and for an
 * edit also TimerToShow. Load copies that timer's fields into the boxes. Each edit of the name box
 * recomputes a duplicate-name flag against the database. The OK handler checks that flag along
 * with empty, system-constant and numeric names and free addresses, then adds or updates the timer
 * and sets DialogResult.OK.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CONFIGURATOR.Properties;
using DataLib;
using LanguageLib;

#endregion

namespace CONFIGURATOR
{
    public class addTimerForm : Form
    {
        private Panel panel1;
        private Label label4;
        private PictureBox pictureBox1;
        private TextBox NameBox;
        private Label label1;
        private Button button3;
        private Button button2;
        private Label label5;
        private TextBox CommentBox;
        private PictureBox pictureBox2;
        /// <summary>
        /// Must be set whenever NewTimerForm is false. It is read by Load, TextChanged and OK and
        /// is modified in place rather than replaced.
        /// </summary>
        public DelayTimer TimerToShow;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(addTimerForm));
            panel1 = new Panel();
            label4 = new Label();
            pictureBox1 = new PictureBox();
            NameBox = new TextBox();
            label1 = new Label();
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
            label4.Size = new Size(64, 18);
            label4.TabIndex = 9;
            label4.Text = "Таймер\r\n";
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
            label1.Size = new Size(75, 13);
            label1.TabIndex = 14;
            label1.Text = "Имя таймера";
            // 
            // button3
            // 
            button3.DialogResult = DialogResult.Cancel;
            button3.Location = new Point(221, 293);
            button3.Name = "button3";
            button3.Size = new Size(75, 23);
            button3.TabIndex = 17;
            button3.Text = "Отмена";
            button3.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            button2.Location = new Point(140, 293);
            button2.Name = "button2";
            button2.Size = new Size(75, 23);
            button2.TabIndex = 16;
            button2.Text = "OK";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new System.EventHandler(button2_Click);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(18, 117);
            label5.Name = "label5";
            label5.Size = new Size(103, 13);
            label5.TabIndex = 28;
            label5.Text = "Описание таймера";
            // 
            // CommentBox
            // 
            CommentBox.Location = new Point(16, 133);
            CommentBox.MaxLength = 200;
            CommentBox.Multiline = true;
            CommentBox.Name = "CommentBox";
            CommentBox.Size = new Size(275, 113);
            CommentBox.TabIndex = 27;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Resources.backline2;
            pictureBox2.Location = new Point(-1, 267);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(795, 62);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 29;
            pictureBox2.TabStop = false;
            // 
            // addTimerForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(308, 328);
            Controls.Add(label5);
            Controls.Add(CommentBox);
            Controls.Add(button3);
            Controls.Add(button2);
            Controls.Add(NameBox);
            Controls.Add(label1);
            Controls.Add(panel1);
            Controls.Add(pictureBox2);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "addTimerForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Таймер";
            Load += new System.EventHandler(addTimerForm_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ((ISupportInitialize)(pictureBox2)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public addTimerForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The address search runs on every click, edits included, where its result goes unused. It
        /// takes the lowest address in TMR_start through TMR_start+TMR_count-1 that no DelayTimer
        /// holds. For example, with start 10, count 4 and timers at 10 and 11, address becomes 12
        /// and slotaddress 2. If none is free, address keeps its prior value, which is -1 until a
        /// free one has been found.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            // Виртуальный адрес и номер слота
            for (int i = MainForm.Service.TMR_start;
                 i < MainForm.Service.TMR_count + MainForm.Service.TMR_start;
                 i++)
            {
                bool taken = false;
                foreach (BaseObject obj in MainForm.DataBase)
                {
                    if (!(obj is DelayTimer))
                        continue;
                    if ((obj as DelayTimer).Address == i)
                        taken = true;
                }
                if (taken)
                    continue;
                address = i;
                break;
            }
            slotaddress = address - MainForm.Service.TMR_start;


            if (NameBox.Text == "")
            {
                MessageBox.Show("Имя устройства не должно быть пустым", "Ошибка", MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                // The OK button carries no DialogResult (under Mono it would close the dialog before
                // this handler runs): a refusal leaves DialogResult.None and the dialog open for
                // correction; only the accepting path sets OK.
                DialogResult = DialogResult.None;
                NameBox.BackColor = NameCheck.Refused;
            }
            else if (dublicateName)
            {
                MessageBox.Show("Элемент с таким именем уже зарегистрирован", "Ошибка", MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                DialogResult = DialogResult.None;
            }
            else if (NewTimerForm == true && address == -1)
            {
                MessageBox.Show("Нет свободных адресов для таймера. Количество таймеров исчерпано!", "Ошибка", MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                DialogResult = DialogResult.None;
            }
            else
            {
                foreach (string s in LangCodeConstants.SysConsts)
                {
                    if (s == NameBox.Text)
                    {
                        MessageBox.Show("Имя совпадает с системной константой!", "Ошибка", MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);
                        DialogResult = DialogResult.None;
                        return;
                    }
                }
                bool numCheck = true;
                try
                {
                    System.Convert.ToDouble(NameBox.Text);
                }
                catch
                {
                    numCheck = false;
                }
                if (numCheck)
                {
                    MessageBox.Show("Имя не должно быть числом!", "Ошибка", MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    DialogResult = DialogResult.None;
                }
                else
                {
                    if (NewTimerForm)
                        MainForm.DataBase.Add(new DelayTimer(NameBox.Text, CommentBox.Text, address, slotaddress));
                    else
                    {
                        // Scripts are rewritten before the timer's Name changes, because
                        // FindAndChangeName is given the old name to search for.
                        if (TimerToShow.Name != NameBox.Text)
                        {
                            foreach (object o in MainForm.DataBase)
                                if (o is DataLib.Script)
                                    (o as DataLib.Script).FindAndChangeName(TimerToShow.Name, NameBox.Text);
                        }

                        TimerToShow.Name = NameBox.Text;
                        TimerToShow.Comment = CommentBox.Text;
                    }
                    DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// A name already in the database is flagged and tinted. The exception is an edit where the
        /// text still equals the timer's own current name, so an unchanged name passes OK.
        /// </summary>
        private void NameBox_TextChanged(object sender, System.EventArgs e)
        {
            if (MainForm.DataBase.ContainName(NameBox.Text))
            {
                if (!NewTimerForm)
                    if (NameBox.Text == TimerToShow.Name)
                    {
                        NameBox.BackColor = Color.White;
                        dublicateName = false;
                        return;
                    }
                NameBox.BackColor=NameCheck.Refused;
                dublicateName = true;
            }
            else
            {
                NameBox.BackColor=Color.White;
                dublicateName = false;
            }
        }

        #region CODE
        /// <summary>
        /// Form state shared between the handlers: the duplicate flag from TextChanged, plus the
        /// address and slot chosen by OK for a new timer.
        /// </summary>
        private bool dublicateName = false;
        private int address = -1;
        private int slotaddress = -1;
        public bool NewTimerForm = true;

        /// <summary>
        /// Setting NameBox.Text here fires TextChanged. Because the text equals TimerToShow.Name,
        /// the duplicate flag stays clear for an unchanged edit.
        /// </summary>
        private void addTimerForm_Load(object sender, System.EventArgs e)
        {
            if (!NewTimerForm)
            {
                NameBox.Text = TimerToShow.Name;
                CommentBox.Text = TimerToShow.Comment;
            }
        }
        #endregion
    }
}
