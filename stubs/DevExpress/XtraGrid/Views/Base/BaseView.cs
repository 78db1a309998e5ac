// Stand-in for DevExpress WinForms (the grid), written on Windows Forms: not DevExpress code.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        private int initCount;
        internal int layoutLock;

        public string Name { get; set; } = "";
        public GridControl GridControl { get; set; }

        public event EventHandler Layout;

        internal bool IsMainView
        {
            get { return GridControl != null && GridControl.MainView == this; }
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0)
            {
                initCount--;
            }
        }

        internal void RaiseLayout()
        {
            if (IsMainView)
            {
                GridControl.Invalidate();
            }
            if (initCount == 0 && layoutLock == 0 && Layout != null)
            {
                Layout(this, EventArgs.Empty);
            }
        }

        // The Options* objects of the view and their bool / DefaultBoolean settings, found by reflection.
        internal IEnumerable<KeyValuePair<string, object>> OptionGroups()
        {
            foreach (PropertyInfo p in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.Name.StartsWith("Options") && p.CanRead && !p.PropertyType.IsValueType)
                {
                    object o = p.GetValue(this, null);
                    if (o != null)
                    {
                        yield return new KeyValuePair<string, object>(p.Name, o);
                    }
                }
            }
        }

        internal static IEnumerable<PropertyInfo> OptionProperties(object options)
        {
            return options.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && (p.PropertyType == typeof(bool) || p.PropertyType == typeof(DefaultBoolean)));
        }

        internal void CopyOptionsFrom(BaseView source)
        {
            Dictionary<string, object> mine = OptionGroups().ToDictionary(g => g.Key, g => g.Value);
            foreach (KeyValuePair<string, object> g in source.OptionGroups())
            {
                object target;
                if (!mine.TryGetValue(g.Key, out target))
                {
                    continue;
                }
                foreach (PropertyInfo p in OptionProperties(g.Value))
                {
                    PropertyInfo tp = target.GetType().GetProperty(p.Name);
                    if (tp != null && tp.CanWrite && tp.PropertyType == p.PropertyType)
                    {
                        tp.SetValue(target, p.GetValue(g.Value, null), null);
                    }
                }
            }
        }

        /// <summary>
        /// In this stub copyEvents is ignored and no event handlers are copied, unlike DevExpress,
        /// which copies the source view's handlers when it is true. Here only the Options* bool and
        /// DefaultBoolean settings carry over.
        /// </summary>
        public virtual void Assign(BaseView v, bool copyEvents)
        {
            CopyOptionsFrom(v);
        }

        /// <summary>
        /// The XML written here has its own shape, a GridLayout element holding Columns and
        /// Options. DevExpress writes an XtraSerializer layout instead, so the two layout formats
        /// do not match.
        /// </summary>
        public void SaveLayoutToStream(Stream stream)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, CloseOutput = false };
            using (XmlWriter w = XmlWriter.Create(stream, settings))
            {
                w.WriteStartElement("GridLayout");
                w.WriteAttributeString("View", GetType().Name);
                WriteColumns(w);
                w.WriteStartElement("Options");
                foreach (KeyValuePair<string, object> g in OptionGroups())
                {
                    w.WriteStartElement(g.Key);
                    foreach (PropertyInfo p in OptionProperties(g.Value))
                    {
                        w.WriteAttributeString(p.Name, Convert.ToString(p.GetValue(g.Value, null), System.Globalization.CultureInfo.InvariantCulture));
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
            }
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            MemoryStream ms = new MemoryStream();
            stream.CopyTo(ms);
            byte[] data = ms.ToArray();
            int end = Array.IndexOf(data, (byte)0);
            string xml = new UTF8Encoding(false).GetString(data, 0, end < 0 ? data.Length : end).Trim('\uFEFF', ' ', '\r', '\n', '\t');
            if (xml.Length == 0)
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            layoutLock++;
            try
            {
                XmlElement options = doc.DocumentElement["Options"];
                if (options != null)
                {
                    Dictionary<string, object> groups = OptionGroups().ToDictionary(g => g.Key, g => g.Value);
                    foreach (XmlElement e in options.ChildNodes.OfType<XmlElement>())
                    {
                        object target;
                        if (!groups.TryGetValue(e.Name, out target))
                        {
                            continue;
                        }
                        foreach (PropertyInfo p in OptionProperties(target))
                        {
                            XmlAttribute a = e.Attributes[p.Name];
                            if (a != null)
                            {
                                object value = p.PropertyType == typeof(bool) ? bool.Parse(a.Value) : Enum.Parse(typeof(DefaultBoolean), a.Value);
                                p.SetValue(target, value, null);
                            }
                        }
                    }
                }
                ReadColumns(doc.DocumentElement["Columns"]);
            }
            finally
            {
                layoutLock--;
            }
            RaiseLayout();
        }

        internal virtual void WriteColumns(XmlWriter w)
        {
        }

        internal virtual void ReadColumns(XmlElement columns)
        {
        }
    }
}
