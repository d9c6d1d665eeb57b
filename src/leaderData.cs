/*
 * Holds an integer and a string given at construction, returned by getA and getB.
 */
using UnityEngine;

public class leaderData : MonoBehaviour
{

    private int a;
    private string b;

    public leaderData(int a, string b)
    {
        this.a = a;
        this.b = b;
    }

    public int getA()
    {
        return a;
    }

    public string getB()
    {
        return b;
    }

}
