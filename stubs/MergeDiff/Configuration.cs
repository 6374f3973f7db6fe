// Stand-in for SelsaRen.Common.MergeDiff.Configuration (the maker's diff engine settings, not
// available): the settings the merge session follows, kept in step both ways with properties of
// other objects (AddDataBinding). The product keeps them in its own options file.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace SelsaRen.Common.MergeDiff.Configuration
{
    /// <summary>Settings of the merge session.</summary>
    public class Configuration : INotifyPropertyChanged
    {
        #region Fields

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

        /// <summary>Whether the engine would keep a settings file of its own; the product turns it off.</summary>
        public static bool SaveConfigFile { get; set; }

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
            m_bindings.Add(new DataBinding(this, propertyName, (INotifyPropertyChanged)target, targetPropertyName));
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
        }

        #endregion

        #region Nested types

        /// <summary>One two-way binding with a target that raises PropertyChanged.</summary>
        private sealed class DataBinding
        {
            private readonly Configuration m_configuration;
            private readonly PropertyInfo m_property;
            private readonly object m_target;
            private readonly PropertyInfo m_targetProperty;

            public DataBinding(Configuration configuration, string propertyName, INotifyPropertyChanged target, string targetPropertyName)
            {
                m_configuration = configuration;
                m_property = typeof(Configuration).GetProperty(propertyName);
                m_target = target;
                m_targetProperty = target.GetType().GetProperty(targetPropertyName);
                m_configuration.PropertyChanged += Configuration_PropertyChanged;
                target.PropertyChanged += Target_PropertyChanged;
                Copy(m_targetProperty, m_target, m_property, m_configuration);
            }

            public bool Matches(string propertyName, object target, string targetPropertyName)
            {
                return m_property.Name == propertyName && ReferenceEquals(m_target, target) && m_targetProperty.Name == targetPropertyName;
            }

            public void Detach()
            {
                m_configuration.PropertyChanged -= Configuration_PropertyChanged;
                ((INotifyPropertyChanged)m_target).PropertyChanged -= Target_PropertyChanged;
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
                    Copy(m_targetProperty, m_target, m_property, m_configuration);
                }
            }
        }

        #endregion
    }
}
