/*
 * Swaps the mesh material's texture through the textures array every 0.1 seconds, starting
 * immediately and wrapping back to the first frame after the last.
 */
using UnityEngine;
// 水面波动效果——播放序列图
public class Water_WaveEffect : MonoBehaviour
{
    public Texture[] textures;      // 存放一组序列图的数组
    Material material;              // 材质
    int index = 0;                  // 指标

    void Start()
    {
        // Reading .material gives this renderer its own material copy, so texture swaps do not
        // touch other objects sharing the original.
        material = GetComponent<MeshRenderer>().material;

        InvokeRepeating("ChangImage", 0, 0.1f);          // 重复调用方法
    }


    /// <summary>
    /// 切换贴图的方法
    /// </summary>
    void ChangImage()
    {
        material.mainTexture = textures[index];

        // With four textures the index runs 0, 1, 2, 3, 0.
        index = (index + 1) % textures.Length;
    }

}
