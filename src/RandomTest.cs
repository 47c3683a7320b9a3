/*
 * Prints 30 weighted single draws from RandomList. With one item or fewer the helper returns the
 * list itself, so Index stays 0.
 */
using System.Collections.Generic;
using UnityEngine;


 
using System;  
using RandomTool;


public class RandomTest : MonoBehaviour
{
    public List<RandomObject> RandomList = new List<RandomObject>();
    void Start()
    {
        for (int i = 0; i < 30; i++)
        {
            var ranList = RandomHelper.GetRandomList<RandomObject>(RandomList, 1);
            print("這次取的隨機值 權重 是:" + ranList[0].Weight + "是表列內的第 " + ranList[0].Index+"種 ");
        }
    }
// Update is called once per frame
void Update()
    {
        
    }
}
