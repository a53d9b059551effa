namespace AhpCtrl
{
    /// <summary>
    /// The kind of an undo step (UndoRedoEntity).
    /// </summary>
    public enum UndoRedoType
    {
        NA,
        AddItem,
        AddConn,
        AddItemsAndConns,
        DelItemsAndConns,
        MoveResizeItems,
        ChangeItemText,
        ChangeItemCommentText
    }
}
