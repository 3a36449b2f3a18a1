/*
 * Logs how nested coroutines run in sequence: test1 waits 0.2 s, then yields on
 * StartCoroutine(test2), and test2 yields on test3's 0.5 s wait. The begin messages therefore
 * appear in the order 1, 2, 3 and the end messages in the order 3, 2, 1.
 */
using System.Collections.Generic;
using System.Collections;

using UnityEngine;

/// <summary>
/// 测试协同程序， 未完成
/// </summary>
public class TestCoroutine : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Debug.Log("start test1 !");
        IEnumerator ie = test1();
        StartCoroutine(ie);
    }

    IEnumerator test1()
    {
        Debug.Log("test1 begin!");

        yield return new WaitForSeconds(0.2f);

        IEnumerator ie = test2();

        yield return StartCoroutine(ie);


        Debug.Log("test1 end!");
    }

    IEnumerator test2()
    {
        Debug.Log("test2 begin!");

        IEnumerator ie = test3();
        yield return StartCoroutine(ie);

        Debug.Log("test2 end!");
    }

    IEnumerator test3()
    {
        Debug.Log("test3 begin!");

        yield return new WaitForSeconds(0.5f);

        Debug.Log("test3 end!");
    }
}
