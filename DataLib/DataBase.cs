using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Text;

namespace DataLib
{
    /// <summary>
    /// Менеджер базы данных
    /// </summary>
    public class DataBase: ArrayList
    {
        /// <summary>
        /// Путь к открытому файлу базы
        /// </summary>
        public string CurrFileName;

        /// <summary>
        /// Конструктор
        /// </summary>
        public DataBase()
        {
            // "/" stands for a database that has not yet been saved to or loaded from a file.
            CurrFileName = "/";
        }

        /// <summary>
        /// Метод, возвращающий элемент коллекции с данным именем
        /// </summary>
        /// <param name="Name">Искомый элемент</param>
        public BaseObject GetObjectByName(string Name)
        {
            // Every element must be a BaseObject; any other item in the list throws
            // InvalidCastException in this loop.
            foreach (BaseObject obj in this)
            {
                if (Name == obj.Name)
                {
                    // Names are not forced to be unique; the first match in list order wins.
                    return obj;
                }
            }
            // Callers get null both for an unknown name and for a null name, unless an object
            // itself has a null Name.
            return null;
        }

        /// <summary>
        /// Метод, удаляющий из коллекции элемент с данным именем
        /// </summary>
        /// <param name="Name">Удаляемый элемент</param>
        public void RemoveObjectByName(string Name)
        {
            // When no object matches, Remove receives null and the list stays unchanged.
            this.Remove(GetObjectByName(Name));
        }

        
        /// <summary>
        /// Определить, есть ли в коллекции базового типа объект с именем 'name', производного от базового типа
        /// </summary>
        /// <param name="name">Проверяемое имя</param>
        public bool ContainName(string name)
        {
            foreach (BaseObject obj in this)
            {
                if (name == obj.Name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Есть ли в коллекции объекты класса Device
        /// </summary>
        public bool ContainDevice()
        {
            foreach (BaseObject obj in this)
            {
                // Stops at the first Device found; an empty collection gives false.
                if (obj is Device)
                {
                    return true;
                }
            }
            return false; 
        }

        /// <summary>
        /// Сериализовать коллекцию в XML-файл
        /// </summary>
        /// <param name="filepath">Путь к XML-файлу</param>
        public bool Collection2Xml(string filepath)
        {
            XmlWriter xmlWriter = null;
            XmlSerializer xmlSerializer;
            try
            {
                // Creating the writer truncates an existing file before serialization, so a
                // failure part way leaves the previous file content lost.
                xmlWriter = new XmlTextWriter(filepath, System.Text.Encoding.UTF8);
                // Every concrete type that can sit in the untyped list must be registered here, or
                // serialization throws; this list must match the one in Xml2Collection.
                xmlSerializer = new XmlSerializer(typeof(DataBase), 
                    new Type[] { typeof(Device), typeof(Variable), 
                                typeof(SMS), typeof(DelayTimer),
                                typeof(IRCommand), typeof(Key), typeof(ArrayList),
                                typeof(Script), typeof(SpiderDateTime), typeof(ccpScript)});
                xmlSerializer.Serialize(xmlWriter, this);
                // Skipped when Serialize throws; the catch closes the file then.
                xmlWriter.Close();
            }
            catch (Exception exc)
            {
                if (xmlWriter != null)
                    xmlWriter.Close();
                // Errors are shown to the user and reported to the caller only as false.
                MessageBox.Show(exc.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Десериализовать коллекцию из XML-файла
        /// </summary>
        /// <param name="filepath">Путь к XML-файлу</param>
        static public DataBase Xml2Collection(string filepath)
        {
            XmlReader xmlReader = null;
            XmlSerializer xmlSerializer;
            DataBase coll;
            
            try
            {
                XmlTextReader xmlTextReader = new XmlTextReader(filepath);
                // DTDs are rejected and no external resolver is used, so the project file cannot
                // pull in outside entities.
                xmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
                xmlTextReader.XmlResolver = null;
                xmlReader = xmlTextReader;
                // The extra-type list must match Collection2Xml exactly, or files it wrote may
                // fail to load.
                xmlSerializer = new XmlSerializer(typeof(DataBase),
                    new Type[] { typeof(Device), typeof(Variable), 
                                typeof(SMS), typeof(DelayTimer),
                                typeof(IRCommand), typeof(Key), typeof(ArrayList),
                                typeof(Script), typeof(SpiderDateTime), typeof(ccpScript)});

                coll = (DataBase)xmlSerializer.Deserialize(xmlReader);
                xmlReader.Close();
            }
            catch (Exception exc)
            {
                if (xmlReader != null)
                    xmlReader.Close();
                // A missing file, bad XML or unknown element all end here with a message box and a
                // null result.
                MessageBox.Show(exc.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null; 
            }
            return coll;
        }
    }
}
