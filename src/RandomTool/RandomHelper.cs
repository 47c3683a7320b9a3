/*
 * Picks count items from a list, biased toward higher weights. Each item scores its weight plus
 * one plus a random number below the total of all weights plus one. The scores are sorted high to
 * low and the first count items are returned. The generator is seeded from four cryptographic
 * random bytes, and RandomObject holds the weight, a value and the position stamped during the
 * draw.
 */
using System;  
using System.Collections.Generic;  
using System.Linq;  
using System.Security.Cryptography;  
using System.Text;  

namespace RandomTool
{
    /// <summary>  
    /// 随机数帮助类  
    /// </summary>  
    public class RandomHelper
    {
        /// <summary>  
        /// 根据权重随机取出指定几项  
        ///  
        /// </summary>  
        /// <typeparam name="T"></typeparam>  
        /// <param name="list"></param>  
        /// <param name="count"></param>  
        /// <returns></returns>  
        public static List<T> GetRandomList<T>(List<T> list, int count)
            where T : RandomObject
        {
            // Returns the input list itself, unshuffled and with Index untouched, when it is null,
            // has no more items than count, or count is not positive.
            if (list == null || list.Count <= count || count <= 0)
            {
                return list;
            }

            int sumWeight = 0;

            for (int i = 0; i < list.Count; i++)
            {
                //将集合中的每个元素索引和随机数记录下来  
                list[i].SetIndex(i);

                // The +1 keeps sumWeight positive even when every weight is 0. For example,
                // weights 0 and 2 give sumWeight 1 + 3 = 4.
                sumWeight += list[i].Weight + 1;
            }

            Random random = new Random(GetRandomSeed());

            List<KeyValuePair<int, int>> keyList = new List<KeyValuePair<int, int>>();
            //将权重和随机数运算后存到一个键值对集合中  
            for (int i = 0; i < list.Count; i++)
            {
                // With that example the scores are 1 + r1 and 3 + r2, with r1 and r2 from 0 to 3,
                // so the heavier item wins more often but not always.
                int randomValue = list[i].Weight + 1 + random.Next(0, sumWeight);

                keyList.Add(new KeyValuePair<int, int>(i, randomValue));
            }

            //对生产的键值对的值进行排序，这里使用降序排序，正好符合需求  
            keyList.Sort((kvp1, kvp2) => kvp2.Value - kvp1.Value);

            List<T> randomList = new List<T>();
            for (int i = 0; i < count; i++)
            {
                //根据键值对中存储的索引取出集合中对应的项，存到新的随机后的集合中  
                randomList.Add(list[keyList[i].Key]);
            }

            return randomList;
        }

        /// <summary>  
        /// 获取随机数种子  
        /// </summary>  
        /// <returns></returns>  
        private static int GetRandomSeed()
        {
            byte[] bytes = new byte[4];
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            rng.GetBytes(bytes);
            return BitConverter.ToInt32(bytes, 0);
        }


    }

    /// <summary>  
    /// 随机对象类  
    /// </summary>  
    [System.Serializable]
    public class RandomObject
    {
        //权重  
        public int Weight;
        //取出来的东西
        public int Value;
        /// <summary>  
        /// 随机数的索引值  
        /// </summary>  
        public int Index { get; private set; }

        /// <summary>  
        /// 设置随机数索引值  
        /// </summary>  
        /// <param name="_Index"></param>  
        public void SetIndex(int _Index)
        {
            Index = _Index;
        }

        

    }

 
}
