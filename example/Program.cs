// 範例啟動程式：代替 Unity 主機。從 Logo 場景跑到 Main 載入，之後每一行輸入
// `<物件> <方法> [參數]` 是一次點擊，印出方法的回傳值，再跑兩秒的畫格；輸入結束時結束。
using System;

Scenes.Start();
string Line;
while ((Line = Console.ReadLine()) != null)
{
    if (Line.Trim().Length == 0)
    {
        continue;
    }
    try
    {
        object Result = Scenes.Tap(Line);
        if (Result != null)
        {
            Console.WriteLine(Result);
        }
    }
    catch (Exception _Error)
    {
        Console.WriteLine(_Error.GetType().Name + ": " + _Error.Message);
    }
    Scenes.Run(2);
}
