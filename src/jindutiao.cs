/*
 * Lets the mouse drag this object along world X between -0.5 and 0.5, with Y and Z forced to 0;
 * Start places it at the left end. OnMouseDown runs as a coroutine: it records the offset between
 * the object and the cursor projected at the object's screen depth. Each fixed step while the left
 * button is held, it moves the object to the cursor plus that offset.
 */
using UnityEngine;
using System.Collections;

public class jindutiao : MonoBehaviour 
{

    Vector3 _vec3TargetScreenSpace; //!< 目标对象的屏幕坐标
    Vector3 _vec3TargetWorldSpace;  //!< 目标对象的世界坐标
    Transform _trans;         //!< 目标对象的位置组件
    Vector3 _vec3MouseScreenSpace;  //!< 鼠标位置的屏幕坐标
    Vector3 _vec3Offset;            //!< 对象世界坐标与鼠标按下目标对象的世界坐标的偏移值

    // Use this for initialization
    void Awake()
    {
        _trans = transform;
    }

    IEnumerator OnMouseDown()
    {
        // _vec3TargetScreenSpace获取obj这个物体的实际世界坐标转换为的屏幕坐标
        _vec3TargetScreenSpace = Camera.main.WorldToScreenPoint(_trans.position);

        // _vec3MouseScreenSpace获取鼠标点击位置的屏幕坐标
        _vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _vec3TargetScreenSpace.z);

        // _vec3Offset记录这个位置
        _vec3Offset = _trans.position - Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace);



        // 只要鼠标的左键是按下状态
        while (Input.GetMouseButton(0))
        {
            // 记录这个屏幕位置
            _vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _vec3TargetScreenSpace.z);

            // 把这个屏幕坐标转换为世界坐标，并在结果世界坐标上加上偏移值
             _vec3TargetWorldSpace = Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace) + _vec3Offset;
            // A move applies only while the object is inside the range and the target is too; for
            // example, a target x of 0.7 is skipped and the object stays at its last accepted x.
            if (0.5 >= transform.position.x)
            {
                if (-0.5 <= transform.position.x)
                {
                    if (_vec3TargetWorldSpace.x >= -0.5 && _vec3TargetWorldSpace.x <= 0.5)
                    {
                        // 给对象的位置赋值
                        _trans.position = new Vector3(_vec3TargetWorldSpace.x, 0, 0);
                    }
                }
            }
            // Yields one physics step per loop so the drag follows the cursor without blocking the
            // frame.
            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// 开始函数
    /// </summary>
    void Start() { 
		transform.position = new Vector3 (-0.5f , 0, 0);
	
	}

    // Update is called once per frame
    void Update() { 
	
	}
}
