/*
 * Plain data holders for a Unity grid game: a waiting spot that a movable item is sent to, a saved
 * camera position and orthographic size, a delayed action, coin and butter dropped at a grid cell,
 * and a text shown at a screen position. Only WaittingArea has behaviour.
 */
using UnityEngine;
using System;

public class WaittingArea
{
	public int	_x, _y;				//等候区所在的格子
	public MoveableItem	_people;	//此等候区所等候的活动物品
	public float _waittingTime;     //在此区域需要等候的时间
	public int  _direction;			//活动物品需要朝向的方向
	public float _offsetX;			//x方向上需要在格子中心点偏移的值
	public float _offsetY;			//y方向上需要在格子中心点偏移的值
	public bool _inUse;				//标记正在使用的等候区域
	/// <summary>
	/// A new area starts with no item, zero direction and offsets, and is not marked in use.
	/// Waiting time defaults to zero.
	/// </summary>
	public WaittingArea(int x, int y, float waittingTime = 0.0f)
	{
		_x = x;
		_y = y;
		_waittingTime = waittingTime;
		_people = null;
		_direction = 0;
		_offsetX = _offsetY = 0.0f;
		_inUse = false;
	}
	//当前的Waitting区域的活动物品是否已经到达等候位置
	public bool IsArrived()
	{
        // Without an assigned item this is false. An item at cell (3,5) counts as arrived only for
        // an area at (3,5).
        if (_people != null && _people.X == _x && _people.Y == _y)
            return true;
        return false;
    }
}

public class CameraStatus
{
	public Vector3 _cameraPosition;
	public float _cameraOrthSize;
	public CameraStatus(Vector3 pos, float size)
	{
		_cameraOrthSize = size;
		_cameraPosition = pos;
	}
}

//延迟处理信息，作为参数传递
public class DelayActionInfo
{
	public Action _action;//延迟需要执行的方法
	public float _dalayTime;//延迟时间
	public DelayActionInfo(Action act, float delayTime)
	{
		_action = act;
		_dalayTime = delayTime;
	}
}

//掉落物品信息，作为参数传递
public class DropInfo
{
	public float _coin;
	public float _butter;
	public int _gridX;//掉落物品所在的X方向的格子坐标
	public int _gridY;//掉落物品所在的Y方向的格子坐标
	public DropInfo(float coin, float butter, int gridX, int gridY)
	{
		_coin = coin;
		_butter = butter;
		_gridX = gridX;
		_gridY = gridY;
	}
}

public class PopText
{
    public Vector3 _screenPos;
    public string _text;
    public Color _color;
    public float _fadeOutTime;
    public PopText(Vector3 screenPos, string text, Color color, float fadeOutTime)
    {
        _screenPos = screenPos;
        _text = text;
        _color = color;
        _fadeOutTime = fadeOutTime;
    }
}
