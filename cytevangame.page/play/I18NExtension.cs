/*
 * A XAML markup extension that returns translated text for its Part, Key and Def through a
 * replaceable static callback. ProvideValue finds the target, getValue translates, and the text is
 * then turned into the target property's type with its TypeConverter. Without a callback,
 * Translate falls back to Def, then Key.
 */
using System;
using System.ComponentModel;
using System.Windows.Markup;
using System.Reflection;
using System.Windows;

namespace cytevan.game.play
{
    [MarkupExtensionReturnType(typeof(Object))]
    public class I18NExtension : MarkupExtension
    {
        /// <summary>
        /// This is static and shared by every instance, so it must be set before the XAML loads.
        /// Elements created earlier keep the fallback text.
        /// </summary>
        public static TranslateDelegate TranslateProc = null;

        public delegate string TranslateDelegate(string part, string key, string def);

        public static string Translate(string part, string key, string def)
        {
            string result = null;
            if (TranslateProc != null)
            {
                result = TranslateProc.Invoke(part, key, def);
            }
            else
            {
                result = def;
                // Fallback chain example: Def null and Key "title" gives "title". If both are
                // empty, the result is "0".
                if (string.IsNullOrEmpty(result)) result = key;
                if (string.IsNullOrEmpty(result))
                {
                    result = "0";
                }
            }
            return result;
        }

        public String Part { get; set; }
        public String Key { get; set; }
        public String Def { get; set; }

        private Object getValue(object targetObject, object targetProperty)
        {
            object value = Translate(this.Part, this.Key, this.Def);
            Type type = null;
            if (targetProperty is DependencyProperty)
                type = (targetProperty as DependencyProperty).PropertyType;
            else if (targetProperty is PropertyInfo)
                type = (targetProperty as PropertyInfo).PropertyType;

            // 如果类型不能直接赋值,则转换
            if (type != null && type != typeof(string) && type != typeof(object))
            {
                try
                {
                    // Example: "12" for a double property becomes 12.0. If conversion throws, the
                    // error is swallowed and the raw string is returned.
                    value = TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value as string);
                }
                catch { }
            }
            return value;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            IProvideValueTarget provider = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;

            if (provider.TargetObject != null)
            {
                // In a template the target object is not a DependencyObject while the property is
                // a DependencyProperty. Returning the extension itself makes WPF evaluate it again
                // for each instance that uses the template.
                if (provider.TargetObject is DependencyObject || !(provider.TargetProperty is DependencyProperty))
                    return this.getValue(provider.TargetObject, provider.TargetProperty);
                return this;
            }
            else
            {
                // A null target object yields null rather than text.
                return null;
            }
        }
    }

}
