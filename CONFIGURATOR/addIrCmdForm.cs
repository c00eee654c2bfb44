/*
 * Creates a new IR command or edits an existing one; NewIRForm selects the mode and IRToShow is
 * the object being edited. Load lists every project device and, when editing, copies IRToShow into
 * the controls. Each name change updates dublicateName through NameCheck.IsDuplicate. OK first
 * runs NameCheck.Refuses, then either adds a new IRCommand to MainForm.DataBase or updates
 * IRToShow in place. Setting DialogResult at the end closes the dialog.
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
    public class addIrCmdForm : Form
    {
        private Panel panel1;
        private Label label4;
        private PictureBox pictureBox1;
        private TextBox NameBox;
        private Label label1;
        private Label label2;
        private ComboBox DeviceBox;
        private Label label3;
        private NumericUpDown AddressBox;
        private Label label6;
        private ComboBox TypeBox;
        private Button button3;
        private Button button2;
        private Label label5;
        private TextBox CommentBox;
        private PictureBox pictureBox2;
        /// <summary>
        /// Read only when NewIRForm is false.
        /// </summary>
        public IRCommand IRToShow;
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
            NameBox = new TextBox();
            label1 = new Label();
            label2 = new Label();
            DeviceBox = new ComboBox();
            label3 = new Label();
            AddressBox = new NumericUpDown();
            label6 = new Label();
            TypeBox = new ComboBox();
            button3 = new Button();
            button2 = new Button();
            label5 = new Label();
            CommentBox = new TextBox();
            pictureBox2 = new PictureBox();
            panel1.SuspendLayout();
            ((ISupportInitialize)(pictureBox1)).BeginInit();
            ((ISupportInitialize)(AddressBox)).BeginInit();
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
            label4.Size = new Size(95, 18);
            label4.TabIndex = 9;
            label4.Text = "ИК-команда";
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Dock = DockStyle.Right;
            pictureBox1.Image = Resources.irkick;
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
            label1.Text = "Имя команды";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(18, 117);
            label2.Name = "label2";
            label2.Size = new Size(68, 13);
            label2.TabIndex = 30;
            label2.Text = "Устройство";
            // 
            // DeviceBox
            // 
            DeviceBox.DropDownStyle = ComboBoxStyle.DropDownList;
            DeviceBox.Location = new Point(140, 114);
            DeviceBox.Name = "DeviceBox";
            DeviceBox.Size = new Size(156, 21);
            DeviceBox.TabIndex = 16;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(18, 144);
            label3.Name = "label3";
            label3.Size = new Size(88, 13);
            label3.TabIndex = 31;
            label3.Text = "Адрес команды";
            // 
            // AddressBox
            // 
            AddressBox.Location = new Point(140, 141);
            AddressBox.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            AddressBox.Name = "AddressBox";
            AddressBox.Size = new Size(156, 20);
            AddressBox.TabIndex = 17;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(18, 171);
            label6.Name = "label6";
            label6.Size = new Size(78, 13);
            label6.TabIndex = 32;
            label6.Text = "Тип команды";
            // 
            // TypeBox
            // 
            TypeBox.DropDownStyle = ComboBoxStyle.DropDownList;
            TypeBox.Items.AddRange(new object[] {
            "короткая",
            "длинная"});
            TypeBox.Location = new Point(140, 168);
            TypeBox.Name = "TypeBox";
            TypeBox.Size = new Size(156, 21);
            TypeBox.TabIndex = 18;
            // 
            // button3
            // 
            button3.DialogResult = DialogResult.Cancel;
            button3.Location = new Point(221, 347);
            button3.Name = "button3";
            button3.Size = new Size(75, 23);
            button3.TabIndex = 21;
            button3.Text = "Отмена";
            button3.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            button2.Location = new Point(140, 347);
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
            label5.Location = new Point(18, 198);
            label5.Name = "label5";
            label5.Size = new Size(106, 13);
            label5.TabIndex = 28;
            label5.Text = "Описание команды";
            // 
            // CommentBox
            // 
            CommentBox.Location = new Point(16, 214);
            CommentBox.MaxLength = 200;
            CommentBox.Multiline = true;
            CommentBox.Name = "CommentBox";
            CommentBox.Size = new Size(275, 86);
            CommentBox.TabIndex = 19;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Resources.backline2;
            pictureBox2.Location = new Point(-1, 321);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(795, 62);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 29;
            pictureBox2.TabStop = false;
            // 
            // addIrCmdForm
            // 
            AcceptButton = button2;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CancelButton = button3;
            ClientSize = new Size(308, 382);
            Controls.Add(label5);
            Controls.Add(CommentBox);
            Controls.Add(button3);
            Controls.Add(button2);
            Controls.Add(TypeBox);
            Controls.Add(label6);
            Controls.Add(AddressBox);
            Controls.Add(label3);
            Controls.Add(DeviceBox);
            Controls.Add(label2);
            Controls.Add(NameBox);
            Controls.Add(label1);
            Controls.Add(panel1);
            Controls.Add(pictureBox2);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "addIrCmdForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "ИК-команда";
            Load += new System.EventHandler(addIrCmdForm_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ((ISupportInitialize)(AddressBox)).EndInit();
            ((ISupportInitialize)(pictureBox2)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public addIrCmdForm()
        {
            InitializeComponent();
            // Starts every command on index 0 (short), so the type mapping never sees index -1.
            TypeBox.SelectedIndex = 0;
        }

        // The OK button carries no DialogResult: under Mono a button's DialogResult closes the
        // dialog before its Click handler runs, so a refused name could not keep it open.
        private void button2_Click(object sender, System.EventArgs e)
        {
            // A refused name returns before DialogResult is set, which keeps the dialog open for
            // correction.
            if (NameCheck.Refuses(NameBox, dublicateName, "Имя команды не должно быть пустым"))
                return;
            // Index 1 maps to Long and index 0 to Small, the reverse of the mapping in Load.
            IrCommandType type = TypeBox.SelectedIndex == 1 ? IrCommandType.Long : IrCommandType.Small;
            if (NewIRForm)
                MainForm.DataBase.Add(new IRCommand(NameBox.Text, CommentBox.Text, DeviceBox.Text,
                                                    (int)AddressBox.Value, type));
            else
            {
                // Scripts must be renamed while IRToShow.Name still holds the old name.
                // RenameInScripts does nothing when the old and new names are equal.
                NameCheck.RenameInScripts(IRToShow.Name, NameBox.Text);
                IRToShow.Name = NameBox.Text;
                IRToShow.Comment = CommentBox.Text;
                IRToShow.DeviceName = DeviceBox.Text;
                IRToShow.Address = (int)AddressBox.Value;
                IRToShow.IrCommandType = type;
            }
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }

        private void NameBox_TextChanged(object sender, System.EventArgs e)
        {
            // When editing, the command's own name is passed, so keeping it unchanged is not
            // counted as a duplicate. This handler also runs when Load assigns NameBox.Text.
            dublicateName = NameCheck.IsDuplicate(NameBox, NewIRForm ? null : IRToShow.Name);
        }

        #region CODE
        /// <summary>
        /// Changes only through TextChanged. A name left empty is still refused, because Refuses
        /// checks for an empty name first.
        /// </summary>
        private bool dublicateName = false;
        public bool NewIRForm = true;

        /// <summary>
        /// The device list holds every device of the project; the first one is proposed for a new
        /// command. IRToShow and NewIRForm must be set before the form is shown.
        /// </summary>
        private void addIrCmdForm_Load(object sender, System.EventArgs e)
        {
            foreach (BaseObject o in MainForm.DataBase)
                if (o is Device)
                    DeviceBox.Items.Add(o.Name);
            // Setting SelectedIndex to 0 on an empty list would throw, so the first device is
            // selected only if one exists.
            if (DeviceBox.Items.Count != 0)
                DeviceBox.SelectedIndex = 0;

            if (!NewIRForm)
            {
                NameBox.Text = IRToShow.Name;
                CommentBox.Text = IRToShow.Comment;
                DeviceBox.SelectedItem = IRToShow.DeviceName;
                // AddressBox accepts 0 up to int.MaxValue, so a stored negative address would make
                // this assignment throw.
                AddressBox.Value = IRToShow.Address;
                TypeBox.SelectedIndex = IRToShow.IrCommandType == IrCommandType.Long ? 1 : 0;
            }
        }
        #endregion
    }
}
