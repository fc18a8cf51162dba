/*
 * Keeps materials and shaders in two parallel lists paired by index, with count tracking the
 * number of adds minus removes.
 */
using System.Collections.Generic;
using UnityEngine;

public class MatShaderList
{
    public List<Material> mats = new List<Material>();
    public List<Shader> shaders = new List<Shader>();
    public int count;

    public void Add(Material mat, Shader sha)
    {
        count++;
        mats.Add(mat);
        shaders.Add(sha);
    }

    public void RemoveAt(int num)
    {
        // count drops even when num is out of range and nothing is removed.
        count--;
        if (num < mats.Count && num < shaders.Count)
        {
            mats.RemoveAt(num);
            shaders.RemoveAt(num);
        }
    }
}
