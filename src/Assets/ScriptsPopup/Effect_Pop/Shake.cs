using System.Collections;
using UnityEngine;

public class Shake : MonoBehaviour
{
    private Vector3 obj_pos;
    private float delta;    //delta는 흔들리는 시간

    void Awake()
    {
        // Captured once, so OnEnable always snaps back to this spot.
        obj_pos = transform.localPosition;  //오브젝트 위치 저장하고있다가
    }

    void OnEnable()
	{
        transform.localPosition = obj_pos;//리포지션
        // With power 2, each axis moves between 1 and 2 units either way, never less than 1.
        StartCoroutine(Co_Shake(2.0f));
	}

	IEnumerator Co_Shake(float power = 5.0f)
	{
        delta = 0;
        
        while (true)
        {
            delta += Time.deltaTime;    //delta는 흔들리는 시간

            // After about 1.2s it returns home. Disabling mid-shake leaves the offset until the
            // next enable.
            if (delta > 1.2f)
            {
                transform.localPosition = obj_pos;
                break;
            }

            float x = Random.Range(0, 2) == 0 ? Random.Range(1.0f, power) : -Random.Range(1.0f, power);
            float y = Random.Range(0, 2) == 0 ? Random.Range(1.0f, power) : -Random.Range(1.0f, power);
            transform.localPosition = obj_pos + new Vector3(x, y, 0);
            yield return null;
            //원래 null로 yield를 넘기면 다음 프레임으로 넘어가는게 보장된다 1프레임후 실행 보장
        }
    }
}
