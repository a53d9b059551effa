#pragma warning disable 3002

using System;

namespace MatrixInputCtrls
{
    /// <summary>
    /// Holds no instance state and has only static getters, so callers read labels as
    /// MatrixScalarDetail.Name without creating an instance.
    /// </summary>
    public class MatrixScalarDetail
    {
        /// <summary>
        /// Label shown when a confirmation cannot be made; it returns the Chinese phrase for a
        /// zh-CN thread and the English phrase otherwise.
        /// </summary>
        public static string CannotConfirm
        {
            get
            {
                // The culture belongs to the thread, so two threads with different UI cultures can
                // read different text from this property at the same moment. Lowercasing makes the
                // test ignore case: "zh-CN" becomes "zh-cn" and matches, while "zh-Hans" or plain
                // "zh" do not and fall through to English.
                string strCurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                // Only an exact match on the full name selects Chinese; for example "en-US"
                // becomes "en-us", fails this test and goes on to the inner check.
                if (strCurrentCulture != "zh-cn")
                {
                    // Both outcomes of the zh-hk test return the same English string, so a Hong
                    // Kong UI culture shows English text.
                    if (strCurrentCulture != "zh-hk")
                        return "Cannot confirm";
                    else
                        return "Cannot confirm";
                }
                else
                {
                    // The Chinese text ends with a space, so code that compares, trims or
                    // concatenates this value sees one more character than the visible label.
                    return "无法确认 ";
                }
            }
        }

        /// <summary>
        /// Label reporting that the left side holds the same values; it follows the same culture
        /// rule as CannotConfirm.
        /// </summary>
        public static string LeftSamesRight
        {
            get
            {
                string strCurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurrentCulture != "zh-cn")
                {
                    if (strCurrentCulture != "zh-hk")
                        return "Left has the same values among pages";
                    else
                        return "Left has the same values among pages";
                }
                else
                {
                    // The Chinese wording is returned only for zh-cn; zh-hk users get the English
                    // sentence.
                    return "左侧与右侧相同";
                }
            }
        }

        /// <summary>
        /// First of eight Left&lt;n&gt;Right labels for n from 2 to 9. The English text is a
        /// literal equal to the property name, so renaming the property leaves the displayed text
        /// unchanged.
        /// </summary>
        public static string Left2Right
        {
            get
            {
                string strCurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurrentCulture != "zh-cn")
                {
                    if (strCurrentCulture != "zh-hk")
                        return "Left2Right";
                    else
                        return "Left2Right";
                }
                else
                {
                    // Left3Right through Left9Right put the digit between the two side characters,
                    // but this text uses a connecting word in place of the digit 2.
                    return "左到右";
                }
            }
        }

        /// <summary>
        /// Same culture test as Left2Right; only the number in both strings changes.
        /// </summary>
        public static string Left3Right
        {
            get
            {
                string strCurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurrentCulture != "zh-cn")
                {
                    if (strCurrentCulture != "zh-hk")
                        return "Left3Right";
                    else
                        return "Left3Right";
                }
                else
                {
                    // The digit 3 stays in Arabic form inside the Chinese text, so the number
                    // reads the same in both languages.
                    return "左3右";
                }
            }
        }

        /// <summary>
        /// Label for the step of four; English text equals the property name.
        /// </summary>
        public static string Left4Right
        {
            get
            {
                string strCurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurrentCulture != "zh-cn")
                {
                    if (strCurrentCulture != "zh-hk")
                        return "Left4Right";
                    else
                        return "Left4Right";
                }
                else
                {
                    return "左4右";
                }
            }
        }

        /// <summary>
        /// Label for the step of five, built like the other Left&lt;n&gt;Right properties.
        /// </summary>
        public static string Left5Right
        {
            get
            {
                string strCurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurrentCulture != "zh-cn")
                {
                    if (strCurrentCulture != "zh-hk")
                        return "Left5Right";
                    else
                        return "Left5Right";
                }
                else
                {
                    return "左5右";
                }
            }
        }

        /// <summary>
        /// Label for the step of six; a zh-cn thread gets the Chinese form.
        /// </summary>
        public static string Left6Right
        {
            get
            {
                string strCurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurrentCulture != "zh-cn")
                {
                    if (strCurrentCulture != "zh-hk")
                        return "Left6Right";
                    else
                        return "Left6Right";
                }
                else
                {
                    return "左6右";
                }
            }
        }

        /// <summary>
        /// Label for the step of seven; any non-zh-cn culture gets the English form.
        /// </summary>
        public static string Left7Right
        {
            get
            {
                string strCurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurrentCulture != "zh-cn")
                {
                    if (strCurrentCulture != "zh-hk")
                        return "Left7Right";
                    else
                        return "Left7Right";
                }
                else
                {
                    return "左7右";
                }
            }
        }

        /// <summary>
        /// Label for the step of eight, with the same per-read culture lookup.
        /// </summary>
        public static string Left8Right
        {
            get
            {
                string strCurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurrentCulture != "zh-cn")
                {
                    if (strCurrentCulture != "zh-hk")
                        return "Left8Right";
                    else
                        return "Left8Right";
                }
                else
                {
                    return "左8右";
                }
            }
        }

        /// <summary>
        /// Last of the Left&lt;n&gt;Right labels. Numbers are fixed in both the names and the
        /// strings, so adding a step of ten needs a new property.
        /// </summary>
        public static string Left9Right
        {
            get
            {
                string strCurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurrentCulture != "zh-cn")
                {
                    if (strCurrentCulture != "zh-hk")
                        return "Left9Right";
                    else
                        return "Left9Right";
                }
                else
                {
                    return "左9右";
                }
            }
        }

        /// <summary>
        /// Starts the mirror set of Right&lt;n&gt;Left labels for n from 2 to 9, built like the
        /// Left&lt;n&gt;Right properties with the sides swapped in both languages.
        /// </summary>
        public static string Right2Left
        {
            get
            {
                string strCurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurrentCulture != "zh-cn")
                {
                    if (strCurrentCulture != "zh-hk")
                        return "Right2Left";
                    else
                        return "Right2Left";
                }
                else
                {
                    // Like Left2Right, the Chinese text here uses a connecting word rather than
                    // the digit 2.
                    return "右到左";
                }
            }
        }

        /// <summary>
        /// Label for the right-to-left step of three; the digit again sits between the two side
        /// characters in the Chinese text.
        /// </summary>
        public static string Right3Left
        {
            get
            {
                string strCurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurrentCulture != "zh-cn")
                {
                    if (strCurrentCulture != "zh-hk")
                        return "Right3Left";
                    else
                        return "Right3Left";
                }
                else
                {
                    return "右3左";
                }
            }
        }

        /// <summary>
        /// Right-to-left step of four; English text equals the property name.
        /// </summary>
        public static string Right4Left
        {
            get
            {
                string strCurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurrentCulture != "zh-cn")
                {
                    if (strCurrentCulture != "zh-hk")
                        return "Right4Left";
                    else
                        return "Right4Left";
                }
                else
                {
                    return "右4左";
                }
            }
        }

        /// <summary>
        /// Right-to-left step of five, with the same lowercase culture comparison.
        /// </summary>
        public static string Right5Left
        {
            get
            {
                string strCurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurrentCulture != "zh-cn")
                {
                    if (strCurrentCulture != "zh-hk")
                        return "Right5Left";
                    else
                        return "Right5Left";
                }
                else
                {
                    return "右5左";
                }
            }
        }

        /// <summary>
        /// Right-to-left step of six; zh-hk still receives English.
        /// </summary>
        public static string Right6Left
        {
            get
            {
                string strCurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurrentCulture != "zh-cn")
                {
                    if (strCurrentCulture != "zh-hk")
                        return "Right6Left";
                    else
                        return "Right6Left";
                }
                else
                {
                    return "右6左";
                }
            }
        }

        /// <summary>
        /// Right-to-left step of seven, read fresh from the current thread on each access.
        /// </summary>
        public static string Right7Left
        {
            get
            {
                string strCurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurrentCulture != "zh-cn")
                {
                    if (strCurrentCulture != "zh-hk")
                        return "Right7Left";
                    else
                        return "Right7Left";
                }
                else
                {
                    return "右7左";
                }
            }
        }

        /// <summary>
        /// Right-to-left step of eight; nothing is cached, so every read repeats the culture
        /// lookup.
        /// </summary>
        public static string Right8Left
        {
            get
            {
                string strCurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurrentCulture != "zh-cn")
                {
                    if (strCurrentCulture != "zh-hk")
                        return "Right8Left";
                    else
                        return "Right8Left";
                }
                else
                {
                    return "右8左";
                }
            }
        }

        /// <summary>
        /// Last right-to-left label. Like Left9Right, it closes a fixed set, and a further step
        /// would need its own property.
        /// </summary>
        public static string Right9Left
        {
            get
            {
                string strCurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurrentCulture != "zh-cn")
                {
                    if (strCurrentCulture != "zh-hk")
                        return "Right9Left";
                    else
                        return "Right9Left";
                }
                else
                {
                    // Returned only when the lowercased culture name is exactly "zh-cn".
                    return "右9左";
                }
            }
        }
    }
}
