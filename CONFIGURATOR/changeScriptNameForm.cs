/*
 * Dialog that asks for a script name. The caller puts the current name in the public name field,
 * Load shows it, and NameBox_TextChanged recomputes dublicateName through NameCheck on every edit.
 * On OK an empty name is refused and the box is marked, and a duplicate name is refused with a
 * message. In both cases the dialog stays open. Otherwise the text is written back to name and the
 * dialog closes with OK, so the caller reads the result from name.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CONFIGURATOR.Properties;

#endregion

namespace CONFIGURATOR
{
    public class changeScriptNameForm : Form
    {
        private Panel panel1;
        private Label label4;
        private PictureBox pictureBox1;
        private TextBox NameBox;
        private Label label1;
        private Button button3;
        private Button button2;
        private PictureBox pictureBox2;
        /// <summary>
        /// Input and output: it holds the starting name on open and the accepted name after OK.
        /// </summary>
        public string name;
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
            label4.Size = new Size(119, 18);
            label4.TabIndex = 9;
            label4.Text = "Имя сценария";
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Dock = DockStyle.Right;
            pictureBox1.Image = Resources.edit1;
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
            NameBox.MaxLength = 30;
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
            label1.Size = new Size(85, 13);
            label1.TabIndex = 14;
            label1.Text = "Имя сценария";
            // 
            // button3
            // 
            button3.DialogResult = DialogResult.Cancel;
            button3.Location = new Point(221, 150);
            button3.Name = "button3";
            button3.Size = new Size(75, 23);
            button3.TabIndex = 17;
            button3.Text = "Отмена";
            button3.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            button2.Location = new Point(140, 150);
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
            pictureBox2.Location = new Point(-1, 124);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(795, 62);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 29;
            pictureBox2.TabStop = false;
            // 
            // changeScriptNameForm
            // 
            AcceptButton = button2;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CancelButton = button3;
            ClientSize = new Size(308, 185);
            Controls.Add(button3);
            Controls.Add(button2);
            Controls.Add(NameBox);
            Controls.Add(label1);
            Controls.Add(panel1);
            Controls.Add(pictureBox2);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "changeScriptNameForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Имя сценария";
            Load += new System.EventHandler(changeScriptNameForm_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ((ISupportInitialize)(pictureBox2)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public changeScriptNameForm()
        {
            InitializeComponent();
        }

        // The OK button carries no DialogResult: under Mono a button's DialogResult closes the
        // dialog before its Click handler runs, so a refused name could not keep it open.
        private void button2_Click(object sender, System.EventArgs e)
        {
            if (NameBox.Text == "")
            {
                MessageBox.Show("Имя сценария не должно быть пустым", "Ошибка", MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                // The box is marked with NameCheck's refusal colour so the empty field stands out.
                NameBox.BackColor = NameCheck.Refused;
            }
            else if (dublicateName)
            {
                // Unlike the empty case, the box colour is left unchanged here.
                MessageBox.Show("Элемент с таким именем уже зарегистрирован", "Ошибка", MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
            }
            else
            {
                name = NameBox.Text;
                DialogResult = DialogResult.OK;
            }
        }

        private void NameBox_TextChanged(object sender, System.EventArgs e)
        {
            // The script's own name, shown on open, is not a duplicate; a copy opens with no name.
            dublicateName = NameCheck.IsDuplicate(NameBox, name);
        }

        private bool dublicateName = false;

        private void changeScriptNameForm_Load(object sender, System.EventArgs e)
        {
            // Setting Text raises TextChanged, so dublicateName is computed for the starting name
            // too.
            NameBox.Text = name;
        }
    }
}
