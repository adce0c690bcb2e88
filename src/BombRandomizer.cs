/*
 * Shuffles the gimmicks of each GimmickGroup under this object and hands the result to BombManager
 * as the required order. Each gimmick's indexInRightOrder is set to its place within its own
 * group. Groups are appended one after another, so the BombManager list index runs across groups
 * while indexInRightOrder restarts at zero per group.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BombRandomizer : MonoBehaviour {

	void Start () {
        Randomize();
    }

    public void Randomize()
    {
        List<GameObject> rightOrder = new List<GameObject>(); 
       
        var groups = GetComponentsInChildren<GimmickGroup>();

        System.Random r = new System.Random();

        foreach (var group in groups)
        {
            var array = group.GetComponentsInChildren<GimmickObject>();

            int count = array.Length;
            // Fisher-Yates shuffle: for a group of 4, count goes 3, 2, 1, and each step swaps slot
            // count with a random slot from 0 to count, so every order is equally likely.
            while (1 < count)
            {
                count--;

                int next = r.Next(count + 1);

                // swap
                GimmickObject temp = array[next];
                array[next] = array[count];
                array[count] = temp;
            }
            for (int i = 0; i < array.Length; i++)
            {
                rightOrder.Add(array[i].gameObject);
                array[i].indexInRightOrder = i;
            }
        }

        this.GetComponent<BombManager>().bomGimmick = rightOrder;
    }
}
