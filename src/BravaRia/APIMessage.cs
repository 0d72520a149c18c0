using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;


namespace BravaRia
{
    /// <summary>
    /// Base for every request and response, so each message can print itself as indented text
    /// through ToString.
    /// </summary>
    public class APIMessage
    {
        /// <summary>
        /// Walks the public properties by reflection and writes one "Name: value" line each,
        /// indented by one tab per nesting level. Throws if objeto is null.
        /// </summary>
        public static string ObjectToString(Object objeto, int level = 0)
        {
            string result = "";

            foreach (PropertyInfo pi in objeto.GetType().GetProperties())
            {
                Object obj = pi.GetValue(objeto);
                if (obj == null)
                {
                    // A null property prints as the text Null and is not descended into.
                    obj = "Null";
                }
                else
                {
                    // Any property whose type implements ICollection, such as List<T>, prints each
                    // element as a nested block under a 25-dash separator.
                    if (pi.PropertyType.GetInterfaces().Contains(typeof(ICollection)))
                    {
                        List<string> toJoin = new List<string>();
                        // Each element is walked one level deeper by the same rule as a property:
                        // non-enum types from this namespace print nested, others such as strings
                        // print their value on one indented line. An empty collection prints the
                        // name with nothing after the colon.
                        foreach (Object item in (ICollection) obj)
                        {
                            toJoin.Add(new string('-', 25) + System.Environment.NewLine + (!item.GetType().IsEnum && item.GetType().Namespace == "BravaRia" ? ObjectToString(item, level+1) : new string('\t', level + 1) + item));
                        }

                        obj = string.Join(System.Environment.NewLine, toJoin.ToArray());
                    }
                    else if (!pi.PropertyType.IsEnum && pi.PropertyType.GetTypeInfo().Namespace == "BravaRia")
                    {
                        // Non-enum types from this namespace print nested on the following lines.
                        // Enums and all other types fall through to ToString.
                        obj = System.Environment.NewLine + ObjectToString(obj, level + 1);
                    }
                    else
                    {
                        obj = obj.ToString();
                    }
                }

                // Lines are separated only between properties, so the result has no trailing
                // newline.
                result += new string('\t', level) + pi.Name + ": " + (obj?.ToString()) + ((objeto.GetType().GetProperties().Last() != pi) ? System.Environment.NewLine : "");
            }
         
            return result;
        }

        override
        public string ToString()
        {
            return ObjectToString(this);
        }

    }
}
