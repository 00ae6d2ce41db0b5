/*
 * A RadioButton with two extra dependency properties, a language name and a two-way selection
 * flag, that uses its own default style key.
 */
using BootstrapperApp.LocalizationManager;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BootstrapperApp.CustomControls
{
    public class LanguageRadioButton : RadioButton
    {
        public static readonly DependencyProperty LanguageNameProperty =
            DependencyProperty.Register("LanguageName", typeof(string), typeof(LanguageRadioButton), new PropertyMetadata("Unknown"));

        public string LanguageName
        {
            get { return (string)GetValue(LanguageNameProperty); }
            set { SetValue(LanguageNameProperty, value); }
        }

        /// <summary>
        /// Binds two-way by default, so a binding needs no Mode to write back.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(LanguageRadioButton), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Exposes the bool as text: get returns "True" or "False", and set parses with
        /// Convert.ToBoolean, where null gives false and other text throws.
        /// </summary>
        public string IsSelected
        {
            get { return ((bool)GetValue(IsSelectedProperty)).ToString(); }
            set { SetValue(IsSelectedProperty, Convert.ToBoolean(value)); }
        }

        static LanguageRadioButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LanguageRadioButton), new FrameworkPropertyMetadata(typeof(LanguageRadioButton)));
        }
    }
}
