// Stand-in for SelsaRen.Common.MergeDiff.Configuration (the maker's diff engine settings, not
// available): the settings the merge session follows, kept in step both ways with properties of
// other objects (AddDataBinding), and optionally saved to a file of their own.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace SelsaRen.Common.MergeDiff.Configuration
{
    /// <summary>Settings of the merge session.</summary>
    public class Configuration : INotifyPropertyChanged
    {
        #region Fields

        private static bool s_saveConfigFile;
        private readonly List<DataBinding> m_bindings = new List<DataBinding>();
        private bool m_findEnabled;
        private bool m_wordWrap;
        private bool m_isMergePanelVisible;
        private bool m_useBlocks;

        #endregion

        #region Events

        /// <summary>Raised when a setting changes.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        /// <summary>The settings in use.</summary>
        public static Configuration INSTANCE { get; } = new Configuration();

        /// <summary>The file the settings are saved to while SaveConfigFile is on.</summary>
        public static string ConfigFilePath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SelsaRen", "MergeDiff", "Configuration.xml");

        /// <summary>Whether the settings are read from (when turned on) and saved to ConfigFilePath; off by default.</summary>
        public static bool SaveConfigFile
        {
            get { return s_saveConfigFile; }
            set
            {
                s_saveConfigFile = value;
                if (value && File.Exists(ConfigFilePath))
                {
                    INSTANCE.Load();
                }
            }
        }

        /// <summary>Whether the find bar is shown.</summary>
        public bool FindEnabled { get { return m_findEnabled; } set { SetField(ref m_findEnabled, value); } }

        /// <summary>Whether long lines wrap.</summary>
        public bool WordWrap { get { return m_wordWrap; } set { SetField(ref m_wordWrap, value); } }

        /// <summary>Whether the merged text panel is shown.</summary>
        public bool IsMergePanelVisible { get { return m_isMergePanelVisible; } set { SetField(ref m_isMergePanelVisible, value); } }

        /// <summary>Whether each run of changed lines is one merge block (otherwise each line is one).</summary>
        public bool UseBlocks { get { return m_useBlocks; } set { SetField(ref m_useBlocks, value); } }

        #endregion

        #region Methods

        /// <summary>Keeps a setting and a property of target equal both ways, starting from target's value.</summary>
        public void AddDataBinding(string propertyName, object target, string targetPropertyName)
        {
            m_bindings.Add(new DataBinding(this, propertyName, target, targetPropertyName));
        }

        /// <summary>Ends a binding made by AddDataBinding (nothing happens if there is none).</summary>
        public void RemoveDataBinding(string propertyName, object target, string targetPropertyName)
        {
            foreach (DataBinding binding in m_bindings.Where(b => b.Matches(propertyName, target, targetPropertyName)).ToList())
            {
                binding.Detach();
                m_bindings.Remove(binding);
            }
        }

        private void SetField(ref bool field, bool value, [CallerMemberName] string propertyName = "")
        {
            if (field == value)
            {
                return;
            }
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            if (s_saveConfigFile && this == INSTANCE)
            {
                Save();
            }
        }

        private IEnumerable<PropertyInfo> Settings()
        {
            return GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.PropertyType == typeof(bool));
        }

        private void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFilePath));
            new XElement("Configuration", Settings().Select(p => new XElement(p.Name, p.GetValue(this)))).Save(ConfigFilePath);
        }

        private void Load()
        {
            XElement root = XElement.Load(ConfigFilePath);
            foreach (PropertyInfo property in Settings())
            {
                XElement element = root.Element(property.Name);
                if (element != null)
                {
                    property.SetValue(this, (bool)element);
                }
            }
        }

        #endregion

        #region Nested types

        /// <summary>One two-way binding: follows target's PropertyChanged (or its &lt;Property&gt;Changed event).</summary>
        private sealed class DataBinding
        {
            private readonly Configuration m_configuration;
            private readonly PropertyInfo m_property;
            private readonly object m_target;
            private readonly PropertyInfo m_targetProperty;
            private readonly EventInfo m_changedEvent;

            public DataBinding(Configuration configuration, string propertyName, object target, string targetPropertyName)
            {
                m_configuration = configuration;
                m_property = typeof(Configuration).GetProperty(propertyName);
                m_target = target;
                m_targetProperty = target.GetType().GetProperty(targetPropertyName);
                m_configuration.PropertyChanged += Configuration_PropertyChanged;
                if (target is INotifyPropertyChanged notifying)
                {
                    notifying.PropertyChanged += Target_PropertyChanged;
                }
                else
                {
                    m_changedEvent = target.GetType().GetEvent(targetPropertyName + "Changed");
                    m_changedEvent?.AddEventHandler(target, new EventHandler(Target_Changed));
                }
                Copy(m_targetProperty, m_target, m_property, m_configuration);
            }

            public bool Matches(string propertyName, object target, string targetPropertyName)
            {
                return m_property.Name == propertyName && ReferenceEquals(m_target, target) && m_targetProperty.Name == targetPropertyName;
            }

            public void Detach()
            {
                m_configuration.PropertyChanged -= Configuration_PropertyChanged;
                if (m_target is INotifyPropertyChanged notifying)
                {
                    notifying.PropertyChanged -= Target_PropertyChanged;
                }
                m_changedEvent?.RemoveEventHandler(m_target, new EventHandler(Target_Changed));
            }

            private static void Copy(PropertyInfo from, object source, PropertyInfo to, object destination)
            {
                object value = from.GetValue(source);
                if (!Equals(value, to.GetValue(destination)))
                {
                    to.SetValue(destination, value);
                }
            }

            private void Configuration_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName == m_property.Name)
                {
                    Copy(m_property, m_configuration, m_targetProperty, m_target);
                }
            }

            private void Target_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName == m_targetProperty.Name)
                {
                    Target_Changed(sender, e);
                }
            }

            private void Target_Changed(object sender, EventArgs e)
            {
                Copy(m_targetProperty, m_target, m_property, m_configuration);
            }
        }

        #endregion
    }
}
