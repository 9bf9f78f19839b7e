namespace JalraVel.Helpers
{
    /// <summary>
    /// Default and zero value is Briribex; reordering members changes it.
    /// </summary>
    public enum LoginBtnType
    {
        Briribex,
        DA,
        Popup
    }
}
