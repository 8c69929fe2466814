/*
 * Accumulates elapsed time each frame and, once it exceeds distime, resets the timer and hands
 * this object to the pool under Gunindex.
 */
using UnityEngine;

public class Web_ablity : MonoBehaviour
{
    public int demage;
    public float distime;
    public int Gunindex;//当前炮台种类
    float timer;
    private void Update()
    {
        if (timer > distime)
        {
            timer = 0;
            ObjectPool.Instance.addWeb(Gunindex, this.gameObject);
        }
        timer += Time.deltaTime;
    }
}
