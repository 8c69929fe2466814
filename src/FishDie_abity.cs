/*
 * Death-animation object that counts up its own time and, once the time passes distime, returns
 * itself to the fish-death pool under Fishindex.
 */
using UnityEngine;

public class FishDie_abity : MonoBehaviour
{
    //Fish_ablity脚本中的实例化方法的参数
    public float distime;//爆炸时间
    public int Fishindex;//类型index
    //计时器
    float timer;
    
    void Update()
    {
        if (timer > distime)
        {
            timer = 0;
            ObjectPool.Instance.addFishdie(Fishindex, gameObject);
        }
        timer += Time.deltaTime;
    }
}
