/*
 * Converts between seventeen option strings and the signed integer codes 1 to 9 and -2 to -9, and
 * switches the comment inputs (fuzzyTextBox, endTextBox) and the action button image on and off.
 * ParseStatusCode and GetStatusText use the same Messages.StringTable.anPj37XXeu keys in matching
 * order, so a code parsed from an option's text turns back into that same text. ShowComment forces
 * the comment inputs visible, while OnInputStateChanged and HandleItemLabelClicked toggle them.
 * All three keep isCommentShown in step with what is shown, and the two toggles read it to choose
 * a direction.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AssistantCtrl;

namespace MatrixInputCtrls
{
    /// <summary>
    /// 增量值输入控件
    /// </summary>
    public partial class MatrixInput : UserControl
    {
        #region 公开方法

        /// <summary>
        /// 选项类型转int
        /// </summary>
        /// <param name="text">选项文字</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int ParseStatusCode(string text)
        {
            // A null text skips the lookup and falls through to the default result of 1.
            if (text != null)
            {
                // The table is built on the first non-null call and kept in
                // LookupTables.PathIndex, so later calls only look up.
                if (LookupTables.PathIndex == null)
                {
                    // The keys are the same seventeen strings that GetStatusText returns, and each
                    // key's index here must line up with the code that GetStatusText maps back to
                    // it. If two of the strings were equal, the collection initializer's Add would
                    // throw ArgumentException.
                    var optionIndex = new Dictionary<string, int>(17) {
                        { Messages.StringTable.anPj37XXeu(3042), 0 },
                        { Messages.StringTable.anPj37XXeu(3464), 1 },
                        { Messages.StringTable.anPj37XXeu(3470), 2 },
                        { Messages.StringTable.anPj37XXeu(3476), 3 },
                        { Messages.StringTable.anPj37XXeu(3482), 4 },
                        { Messages.StringTable.anPj37XXeu(3488), 5 },
                        { Messages.StringTable.anPj37XXeu(3494), 6 },
                        { Messages.StringTable.anPj37XXeu(3500), 7 },
                        { Messages.StringTable.anPj37XXeu(3506), 8 },
                        { Messages.StringTable.anPj37XXeu(3512), 9 },
                        { Messages.StringTable.anPj37XXeu(3522), 10 },
                        { Messages.StringTable.anPj37XXeu(3532), 11 },
                        { Messages.StringTable.anPj37XXeu(3542), 12 },
                        { Messages.StringTable.anPj37XXeu(3552), 13 },
                        { Messages.StringTable.anPj37XXeu(3562), 14 },
                        { Messages.StringTable.anPj37XXeu(3572), 15 },
                        { Messages.StringTable.anPj37XXeu(3582), 16 }
                    };
                    LookupTables.PathIndex = optionIndex;
                }
                int index;
                // Text that is not a key, including any difference in spelling or case, skips the
                // switch and returns 1.
                if (LookupTables.PathIndex.TryGetValue(text, out index))
                {
                    // Indexes 0 to 8 become codes 1 to 9, and indexes 9 to 16 become -2 to -9. For
                    // example, the anPj37XXeu(3512) string has index 9 and gives -2. No option
                    // maps to 0 or -1.
                    switch (index)
                    {
                        case 0:
                            return 1;
                        case 1:
                            return 2;
                        case 2:
                            return 3;
                        case 3:
                            return 4;
                        case 4:
                            return 5;
                        case 5:
                            return 6;
                        case 6:
                            return 7;
                        case 7:
                            return 8;
                        case 8:
                            return 9;
                        case 9:
                            return -2;
                        case 10:
                            return -3;
                        case 11:
                            return -4;
                        case 12:
                            return -5;
                        case 13:
                            return -6;
                        case 14:
                            return -7;
                        case 15:
                            return -8;
                        case 16:
                            return -9;
                    }
                }
            }
            // This fallback for null or unknown text equals the first option's code, so such input
            // can't be told apart from that option. GetStatusText(1) turns it into the
            // anPj37XXeu(3042) text.
            return 1;
        }

        /// <summary>
        /// int转文字选项类型
        /// </summary>
        /// <param name="code">选项值</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetStatusText(int code)
        {
            // Inverse of ParseStatusCode: each code in 1 to 9 and -2 to -9 returns the string that
            // parses back to it, so GetStatusText(-2) gives anPj37XXeu(3512), which parses to -2
            // again.
            switch (code)
            {
                case 1:
                    return Messages.StringTable.anPj37XXeu(3042);
                case 2:
                    return Messages.StringTable.anPj37XXeu(3464);
                case 3:
                    return Messages.StringTable.anPj37XXeu(3470);
                case 4:
                    return Messages.StringTable.anPj37XXeu(3476);
                case 5:
                    return Messages.StringTable.anPj37XXeu(3482);
                case 6:
                    return Messages.StringTable.anPj37XXeu(3488);
                case 7:
                    return Messages.StringTable.anPj37XXeu(3494);
                case 8:
                    return Messages.StringTable.anPj37XXeu(3500);
                case 9:
                    return Messages.StringTable.anPj37XXeu(3506);
                case -2:
                    return Messages.StringTable.anPj37XXeu(3512);
                case -3:
                    return Messages.StringTable.anPj37XXeu(3522);
                case -4:
                    return Messages.StringTable.anPj37XXeu(3532);
                case -5:
                    return Messages.StringTable.anPj37XXeu(3542);
                case -6:
                    return Messages.StringTable.anPj37XXeu(3552);
                case -7:
                    return Messages.StringTable.anPj37XXeu(3562);
                case -8:
                    return Messages.StringTable.anPj37XXeu(3572);
                case -9:
                    return Messages.StringTable.anPj37XXeu(3582);
                // Codes outside that set, such as 0, -1 or 10, get anPj37XXeu(3048), which is not
                // a key in the parse table, so parsing that result gives 1.
                default:
                    return Messages.StringTable.anPj37XXeu(3048);
            }
        }

        /// <summary>
        /// 设置增量值方向提示是否显示
        /// </summary>
        /// <param name="isShow">是否显示直接量提示</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ShowDirectValueNotice(bool isShow)
        {
            // Only titleLabel's visibility changes; the comment inputs and isCommentShown stay as
            // they are.
            SetControlVisible(titleLabel, isShow);
        }
        #endregion



        #region 公开的辅助方法

        /// <summary>
        /// 输入状态调整为显示备注状态
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ShowComment()
        {
            //显示文字备注
            SetControlVisible(fuzzyTextBox, true);
            SetControlVisible(endTextBox, true);

            //设置选中状态
            SetButtonImage(actionButton, Messages.StringTable.anPj37XXeu(3592));
            // The flag is set without checking its old value, so calling this while comments are
            // already shown changes nothing, and the next toggle hides them.
            isCommentShown = true;
        }

        /// <summary>
        /// 输入状态改变时，切换备注输入的显示
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnInputStateChanged(object sender, System.EventArgs e)
        {
            // Switches between two states: hidden inputs with the anPj37XXeu(3612) image, or
            // visible inputs with the anPj37XXeu(3592) image that ShowComment also uses. The flag
            // is written last, so it matches what was just applied.
            if (isCommentShown)
            {
                SetControlVisible(fuzzyTextBox, false);
                SetControlVisible(endTextBox, false);
                SetButtonImage(actionButton, Messages.StringTable.anPj37XXeu(3612));
                isCommentShown = false;
            }
            else
            {
                SetControlVisible(fuzzyTextBox, true);
                SetControlVisible(endTextBox, true);
                SetButtonImage(actionButton, Messages.StringTable.anPj37XXeu(3592));
                isCommentShown = true;
            }
        }

        /// <summary>
        /// 批量添加比较量按钮点击的事件，处理修改按钮图片状态
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool HandleItemLabelClicked(object sender, AssistantCtrl.CompareScaleCtrl.ItemLabelClickedEventArgs e)
        {
            // This is the same toggle on the same flag as OnInputStateChanged, so a label click
            // and a state change each flip the comment inputs, and two such events in a row cancel
            // out.
            if (isCommentShown)
            {
                SetControlVisible(fuzzyTextBox, false);
                SetControlVisible(endTextBox, false);
                SetButtonImage(actionButton, Messages.StringTable.anPj37XXeu(3612));
                isCommentShown = false;
            }
            else
            {
                SetControlVisible(fuzzyTextBox, true);
                SetControlVisible(endTextBox, true);
                SetButtonImage(actionButton, Messages.StringTable.anPj37XXeu(3592));
                isCommentShown = true;
            }

            // The result is false on both branches.
            return false;
        }
        #endregion

        /// <summary>
        /// 重写Dispose方法
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true. The base class
            // disposes in both cases, after this block.
            if (disposing)
            {
                //释放托管资源
                if (components != null)
                {
                    components.Dispose();
                }
            }

            //释放非托管资源
            base.Dispose(disposing);
        }
    }
}
