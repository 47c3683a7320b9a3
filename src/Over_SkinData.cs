using System.Collections.Generic;

/// <summary>
/// LocalData indexes these by list position, which it treats as the type.
/// </summary>
[System.Serializable]
public class Over_SkinData
{
    //因為未來類別增加 但外觀不會同步做好的詳細修正
    public   int Type;

    /// <summary>
    /// 未取得的服裝列表
    /// </summary>
    public List<int> Over_Library = new List<int>();
}
