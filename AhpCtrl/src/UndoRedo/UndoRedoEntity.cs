/*
 * Groups the item records touched by one operation into a single undo/redo step, tagged with an
 * operation type. Callers add ItemUndoRedo records, read them back by index, and ask OperateType
 * for a label in the calling thread's UI language.
 */
using System;

using System.Threading;
using System.Collections;

namespace AhpCtrl.UndoRedo
{
    public class UndoRedoEntity
    {
        /// <summary>
        /// Starts with room for six records and grows as needed; the indexer returns records in the
        /// order Add received them.
        /// </summary>
        private ArrayList lstItemUndoRedo_ = new ArrayList(6);

        private UndoRedoType operType_ = UndoRedoType.NA;

        public delegate void TobeCalledAfterPopFromUndo();
        public delegate void TobeCalledAfterPopFromRedo();      

        /// <summary>
        /// Public fields that callers may set to a parameterless method; they stay null until
        /// assigned.
        /// </summary>
        public TobeCalledAfterPopFromUndo CallMeAfterUndo;
        public TobeCalledAfterPopFromRedo CallMeAfterRedo;        

        public UndoRedoEntity(UndoRedoType operType, int initCapacity)
        {
            operType_ = operType;
        }

        /// <summary>
        /// Casts back from object; the cast cannot fail because Add accepts only ItemUndoRedo,
        /// while an index outside 0 to Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        public ItemUndoRedo this[int index] { get { return (ItemUndoRedo)lstItemUndoRedo_[index]; } }
        public void Add(ItemUndoRedo item) { lstItemUndoRedo_.Add(item); }

        public void Clear() { lstItemUndoRedo_.Clear(); }

        public int Count { get { return lstItemUndoRedo_.Count; } }

        public string OperateType
        {
            get
            {
                UndoRedoType ttype = operType_;

                // Lowercasing lets a culture named zh-CN match; any other culture, including zh-TW
                // or en-US, falls through to the English labels.
                string s = Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (s == "zh-cn")
                {

                    switch (ttype)
                    {
                        case UndoRedoType.AddItem:
                            return "添加图素";
                        case UndoRedoType.AddConn:
                            return "添加链接";
                        case UndoRedoType.AddItemsAndConns:
                            return "组图素替换";
                        case UndoRedoType.DelItemsAndConns:
                            return "删除图素";
                        case UndoRedoType.MoveResizeItems:
                            return "位置调整/尺寸调整";
                        case UndoRedoType.ChangeItemText:
                            return "图素文本修改";
                        case UndoRedoType.ChangeItemCommentText:
                            return "图素注释文本修改";
                        // NA and any value not listed above get the same slash placeholder.
                        case UndoRedoType.NA:
                        default:
                            return "/";
                    }

                }
                else
                {
                    // Mirrors the Chinese switch case for case, so a new UndoRedoType needs a
                    // label in both branches.
                    switch (ttype)
                    {
                        case UndoRedoType.AddItem:
                            return "AddItem";
                        case UndoRedoType.AddConn:
                            return "AddConn";
                        case UndoRedoType.AddItemsAndConns:
                            return "AddReplace";
                        case UndoRedoType.DelItemsAndConns:
                            return "DeleteItem";
                        case UndoRedoType.MoveResizeItems:
                            return "Move/Resize";
                        case UndoRedoType.ChangeItemText:
                            return "ItemTextChange";
                        case UndoRedoType.ChangeItemCommentText:
                            return "ItemCommentTextChange";
                        case UndoRedoType.NA:
                        default:
                            return "/";
                    }
                }
            }
        }
    }
}
