using System.Drawing;
using System.Windows.Forms;
using DataLib;
using LanguageLib;

namespace CONFIGURATOR
{
    /// <summary>
    /// The name rules of the object dialogs, as addTimerForm applies them: a name must not be
    /// empty, already in the project, a system constant or a number. A refused name is shown to
    /// the user and the dialog stays open.
    /// </summary>
    static class NameCheck
    {
        public static readonly Color Refused = Color.FromArgb(255, 192, 192);

        /// <summary>
        /// Shows the first rule the name breaks and returns true, or returns false for a valid name.
        /// </summary>
        public static bool Refuses(TextBox nameBox, bool dublicateName, string emptyMessage)
        {
            string message = null;
            double number;
            if (nameBox.Text == "")
            {
                message = emptyMessage;
                nameBox.BackColor = Refused;
            }
            else if (dublicateName)
                message = "Элемент с таким именем уже зарегистрирован";
            else if (System.Array.IndexOf(LangCodeConstants.SysConsts, nameBox.Text) >= 0)
                message = "Имя совпадает с системной константой!";
            else if (double.TryParse(nameBox.Text, out number))
                message = "Имя не должно быть числом!";
            if (message == null)
                return false;
            MessageBox.Show(message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return true;
        }

        /// <summary>
        /// TextChanged colouring: true, and the box pink, when another object of the project
        /// already has the typed name; ownName is the edited object's own name, or null for a new one.
        /// </summary>
        public static bool IsDuplicate(TextBox nameBox, string ownName)
        {
            bool duplicate = MainForm.DataBase.ContainName(nameBox.Text) && nameBox.Text != ownName;
            nameBox.BackColor = duplicate ? Refused : Color.White;
            return duplicate;
        }

        /// <summary>
        /// Scripts name objects by their names, so a renamed object is renamed in every script.
        /// </summary>
        public static void RenameInScripts(string oldName, string newName)
        {
            if (oldName == newName)
                return;
            foreach (object o in MainForm.DataBase)
                if (o is Script)
                    (o as Script).FindAndChangeName(oldName, newName);
        }
    }
}
