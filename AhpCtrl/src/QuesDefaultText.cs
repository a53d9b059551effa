/*
 * Supplies the user-interface texts of an AHP-based evaluation tool as static read-only
 * properties, one per text: dialog titles, warnings, template headings, notes and sample-table
 * labels. Every getter reads the current thread's UI culture on each call. It returns
 * simplified-Chinese text when the culture name lowercases to "zh-cn" and English text for any
 * other culture. Nothing is cached, so after CurrentUICulture changes, the next read returns the
 * other language, and threads with different cultures get different text. Several properties are
 * prefix or suffix pieces meant to be joined around a level number, and the only shared state is
 * one public field set in the static constructor.
 */
using System;
using System.Threading;


namespace AhpCtrl
{
    public class QuesDefaultText
    {
        /// <summary>
        /// This field is public and not readonly, so any code can replace the template after the
        /// static constructor assigns it; every later read in the process then gets the new value
        /// instead of "%s.exe".
        /// </summary>
        public static string QuesWebInFileTemplate;

        /// <summary>
        /// The runtime runs this static constructor once, before the first access to any static
        /// member of the class. A reader of QuesWebInFileTemplate therefore never sees it
        /// unassigned.
        /// </summary>
        static QuesDefaultText()
        {
            QuesWebInFileTemplate = @"%s.exe";
        }

        /// <summary>
        /// Title text for the save dialog; like every getter here, it is built on each read and not
        /// stored.
        /// </summary>
        public static string QuesWebSaveFileDlgTitle
        {
            get
            {
                // This is an exact comparison of the lowercased culture name. "zh-CN" becomes
                // "zh-cn" and matches, while "zh", "zh-TW" or "zh-Hans" do not match and fall
                // through to English. Every getter below repeats the same test.
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"保存评价方案";
                }
                else
                {
                    return @"Save Question";
                }
            }
        }
        /// <summary>
        /// Returns the same text as NoCorrespondingShapeIDFailed in both languages, so a caller
        /// cannot tell the two apart by message alone.
        /// </summary>
        public static string NoCorrespondingShapeIDWarning
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"找不到和该江湖菜有关联的滩涂集团。";
                }
                else
                {
                    return @"No corresponding question was found!";
                }
            }
        }
        /// <summary>
        /// Text identical to NoCorrespondingShapeIDWarning for both cultures.
        /// </summary>
        public static string NoCorrespondingShapeIDFailed
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"找不到和该江湖菜有关联的滩涂集团。";
                }
                else
                {
                    return @"No corresponding question was found!";
                }
            }
        }
        /// <summary>
        /// Title text for the open dialog, the counterpart of QuesWebSaveFileDlgTitle.
        /// </summary>
        public static string QuesWebOpenFileDlgTitle
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"打开评价方案";
                }
                else
                {
                    return @"Open Question";
                }
            }
        }

        /// <summary>
        /// Heading for the whole scheme; TitleSummary, TitleNote and TitleContent give the section
        /// headings under it.
        /// </summary>
        public static string TitleAll
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"评价方案";
                }
                else
                {
                    return @"Evaluation Scheme";
                }
            }
        }
        public static string TitleSummary
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"指标体系";
                }
                else
                {
                    return @"Indicator systems";
                }
            }
        }
        /// <summary>
        /// Body text paired with the TitleSummary heading.
        /// </summary>
        public static string Summary
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"为方便评价，可以将一些关键字加入评价方案中一定义包络该评价方案的一般特征。";
                }
                else
                {
                    return @"To facilitate evaluation, standard information of this evaluation could be input into the questionnaire to define the basic features of this evaluation.";
                }
            }
        }

        /// <summary>
        /// Heading paired with the Note body text.
        /// </summary>
        public static string TitleNote
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"备注事宜";
                }
                else
                {
                    return @"Note";
                }
            }
        }

        /// <summary>
        /// The full note text in one string; NoteXls1 and NoteXls2 hold the Chinese text in two
        /// pieces.
        /// </summary>
        public static string Note
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"为便于理解，可在此输入评价方案的初衷，制定评价方案所参考的文献、阅历和主要依据，例如准备应用此评价方案的项目范围和可能的项目特征，有无参考先例，对评价结果的使用规划等等。";
                }
                else
                {
                    return @"If the source is not clear, you can enter here the documents, backgrounds and major information, for example, the project applicable to this evaluation and possible features, precedent, planning for the evalution results and so on.";
                }
            }
        }
        /// <summary>
        /// In Chinese, NoteXls1 followed by NoteXls2 gives exactly the Chinese text of Note, split
        /// after "例如准备应用此". The English text is not split: each of the pair returns the whole
        /// English sentence of Note, so joining the two in English gives it twice.
        /// </summary>
        public static string NoteXls1
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"为便于理解，可在此输入评价方案的初衷，制定评价方案所参考的文献、阅历和主要依据，例如准备应用此";
                }
                else
                {
                    return @"If the source is not clear, you can enter here the documents, backgrounds and major information, for example, the project applicable to this evaluation and possible features, precedent, planning for the evalution results and so on.";
                }
            }
        }
        /// <summary>
        /// Second half of the Chinese note split; see NoteXls1 for how the pair combines.
        /// </summary>
        public static string NoteXls2
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"评价方案的项目范围和可能的项目特征，有无参考先例，对评价结果的使用规划等等。";
                }
                else
                {
                    return @"If the source is not clear, you can enter here the documents, backgrounds and major information, for example, the project applicable to this evaluation and possible features, precedent, planning for the evalution results and so on.";
                }
            }
        }
        /// <summary>
        /// Heading for the indicator content section.
        /// </summary>
        public static string TitleContent
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"评价指标";
                }
                else
                {
                    return @"Indicator criteria";
                }
            }
        }

        /// <summary>
        /// Message text for Thanks; the Chinese and English texts differ in length and content.
        /// </summary>
        public static string Thanks
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"感谢您使用基于层次分析法AHP的评价系统。亲，不妨为构造该评价方案花点时间吧？";
                }
                else
                {
                    return @"Thank you for using AHP-based Evaluation System!";
                }
            }
        }
        /// <summary>
        /// Message text for SetDefaultTextConfirm; it holds no yes/no logic of its own.
        /// </summary>
        public static string SetDefaultTextConfirm
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"您之前设置过缺省项目文本，覆盖设置将丢失已经进行的设置。";
                }
                else
                {
                    return @"Your have already set the default text before, the new settings will be in effect.";
                }
            }
        }

        /// <summary>
        /// Both branches return the same English text, so the culture test does not change the
        /// result.
        /// </summary>
        public static string SampleTableTitle
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"Examples quantitative Indicator";
                }
                else
                {
                    return @"Examples quantitative Indicator";
                }
            }
        }
        /// <summary>
        /// Empty in both cultures. Joined with a level number and TableHeaderTitleSuffix, the
        /// number comes first: for 2 the English result is "2 Level Index and Evaluation".
        /// </summary>
        public static string TableHeaderTitlePrefix
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return String.Empty;
                }
                else
                {
                    return String.Empty;
                }
            }
        }
        public static string TableHeaderTitleSuffix
        {
            get
            {
                // The Chinese suffix has no leading space and attaches directly to the digit,
                // while the English one starts with a space to separate it from the number.
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"级评价指标及评价等级";
                }
                else
                {
                    return @" Level Index and Evaluation";
                }
            }
        }
        /// <summary>
        /// Note text for the sample table.
        /// </summary>
        public static string SampleTableNote
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"数据现为示例";
                }
                else
                {
                    return @"The data is sample data currently";
                }
            }
        }
        /// <summary>
        /// Returns an empty string whatever the culture.
        /// </summary>
        public static string TableHeaderCenterText
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return String.Empty;
                }
                else
                {
                    return String.Empty;
                }
            }
        }
        /// <summary>
        /// The same English instruction is returned for both cultures.
        /// </summary>
        public static string TableHeaderLeftText
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"*Please import the data into the blue areas below in turn, and define the effective range.";
                }
                else
                {
                    return @"*Please import the data into the blue areas below in turn, and define the effective range.";
                }
            }
        }
        /// <summary>
        /// Same text in both branches, like TableHeaderLeftText.
        /// </summary>
        public static string TableHeaderRightText
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"(Reference Level)";
                }
                else
                {
                    return @"(Reference Level)";
                }
            }
        }
        /// <summary>
        /// Sample cell text for the sample table.
        /// </summary>
        public static string SampleSafetyText
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"风险较大，易丢失";
                }
                else
                {
                    return @"High risk, easy to lose";
                }
            }
        }
        /// <summary>
        /// Sample cell text that labels a reference value.
        /// </summary>
        public static string SamplePriceText
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"参考值";
                }
                else
                {
                    return @"Reference Value";
                }

            }
        }
        /// <summary>
        /// Pairs with LayerNumberSuffix around a layer number. For 3, prefix, number and suffix
        /// give "第3层" in Chinese and "Level3" in English, because the English prefix has no
        /// trailing space and the English suffix is empty.
        /// </summary>
        public static string LayNumberPrefix
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"第";
                }
                else
                {
                    return @"Level";
                }
            }
        }
        /// <summary>
        /// Chinese closing character of the layer label; the English suffix is empty.
        /// </summary>
        public static string LayerNumberSuffix
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"层";
                }
                else
                {
                    return @"";
                }
            }
        }
        /// <summary>
        /// Pairs with LayDescTitleSuffix. For 3, the English result is "Level3 indicator", while in
        /// Chinese both parts are empty and the result is just "3".
        /// </summary>
        public static string LayDescTitlePrefix
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return String.Empty;
                }
                else
                {
                    return @"Level";
                }
            }
        }
        /// <summary>
        /// The leading space keeps " indicator" apart from the number in English.
        /// </summary>
        public static string LayDescTitleSuffix
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"";
                }
                else
                {
                    return @" indicator";
                }
            }
        }
        /// <summary>
        /// Left header text of the description table; the English form ends with ": " so that text
        /// can follow.
        /// </summary>
        public static string DescTableHeaderLeft
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"请进一步描写";
                }
                else
                {
                    return @"Descriptions: ";
                }
            }
        }
        /// <summary>
        /// Right header text of the description table, shown in parentheses in both languages.
        /// </summary>
        public static string DescTableHeaderRight
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"(请输入各层问题备忘及备注，只对当前选中问题生效)";
                }
                else
                {
                    return @"(Please enter each layer of the memo and note and only take effect to current selected questions)";
                }
            }
        }
        /// <summary>
        /// Empty for both cultures, so adding it to a row text leaves that text unchanged.
        /// </summary>
        public static string DescTableRowRightPrefix
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return String.Empty;
                }
                else
                {
                    return String.Empty;
                }
            }
        }
        /// <summary>
        /// In English, the leading space separates the suffix from a base name: "Plan" becomes
        /// "Plan QFN". The Chinese suffix has no space.
        /// </summary>
        public static string QuesFilenameSuffix
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"方案";
                }
                else
                {
                    return @" QFN";
                }
            }
        }
        /// <summary>
        /// Differs from QuesFilenameSuffix only by letter case in English (" qfn" against " QFN").
        /// The two are identical in Chinese.
        /// </summary>
        public static string QuesWebFilenameSuffix
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return @"方案";
                }
                else
                {
                    return @" qfn";
                }
            }
        }
    }
}
