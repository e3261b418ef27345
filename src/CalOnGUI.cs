/*
 * Converts positions and sizes laid out for a 2048 by 1536 reference screen into GUI rectangles
 * for the current screen or for a given size. Each SetGUI overload first gets a scale factor,
 * width over 2048 and height over 1536, then multiplies its inputs by the x or y factor. Most
 * overloads subtract half the scaled size, so the given point becomes the rectangle's center. The
 * bool parameters are never read and only select an overload, and GlobalFactor changes only when
 * GetFactor runs.
 */
using UnityEngine;

public class CalOnGUI : MonoBehaviour {
	[HideInInspector]
	public Vector2 GlobalFactor;

	public Rect SetGUI(float _x,float _y,float _size){
		Vector2 factor = SetFactor();

		// Both axes use the width factor, so a square stays square: on a 1024 by 768 screen the
		// factor is 0.5, and SetGUI(1024, 768, 200) gives Rect(462, 334, 100, 100).
		return new Rect( _x*factor.x - _size*factor.x/2, _y*factor.x - _size*factor.x/2,_size*factor.x,_size*factor.x);
	}
	public Rect SetGUI(float _x,float _y,float _size, bool useY){
		Vector2 factor = SetFactor();

		return new Rect( _x*factor.y - _size*factor.y/2, _y*factor.y - _size*factor.y/2,_size*factor.y,_size*factor.y);
	}
	public Rect SetGUI(float _x,float _y,float _sizeX,float _sizeY, bool nonCenter){
		Vector2 factor = SetFactor();

		// Here x is the left edge rather than the center; only y is centered, and both sizes scale
		// by the width factor.
		return new Rect( _x*factor.x , _y*factor.y - _sizeY*factor.x/2,_sizeX*factor.x,_sizeY*factor.x);
	}
	public Rect SetGUI(float _x,float _y,float _sizeX,float _sizeY){
		Vector2 factor = SetFactor();

		return new Rect( _x*factor.x - _sizeX*factor.x/2, _y*factor.y - _sizeY*factor.x/2,_sizeX*factor.x,_sizeY*factor.x);
	}
	public Rect SetGUI_Left(float _x,float _y,float _sizeX,float _sizeY){
		Vector2 factor = SetFactor();

		return new Rect( _x*factor.x , _y*factor.y - _sizeY*factor.x/2,_sizeX*factor.x,_sizeY*factor.x);
	}
	public Rect SetGUI(float _x,float _y,float _sizeX,float _sizeY, bool nonCenter, bool extra){
		Vector2 factor = SetFactor();

		return new Rect( _x*factor.x - _sizeX*factor.x/2, _y*factor.y - _sizeY*factor.y/2,_sizeX*factor.y,_sizeY*factor.y);
	}
	public Rect SetGUI(float _x,float _y,float _sizeX,float _sizeY, bool nonCenter, bool extra, bool Center){
		Vector2 factor = SetFactor();

		return new Rect( _x*factor.x - _sizeX*factor.x/2, _y*factor.x - _sizeY*factor.x/2,_sizeX*factor.x,_sizeY*factor.x);
	}
    public Rect SetGUI(float _x, float _y, float _sizeX, float _sizeY,float _screenX,float _screenY) {
		Vector2 factor = SetFactor(_screenX,_screenY);

		return new Rect( _x*factor.x - _sizeX*factor.x/2, _y*factor.y - _sizeY*factor.y/2,_sizeX*factor.x,_sizeY*factor.x);
	}
	public Rect SetGUI(float _x,float _y,float _sizeX,float _sizeY,float _screenX,float _screenY, bool nonCenter){
		Vector2 factor = SetFactor(_screenX,_screenY);

		// Every value scales by the height factor of the given size with no centering, so x and y
		// become the top-left corner.
		return new Rect( _x*factor.y , _y*factor.y , _sizeX*factor.y,_sizeY*factor.y);
	}
	public Rect SetGUI(float _x,float _y,float _sizeX,float _sizeY,float _screenX,float _screenY, bool nonCenter,bool center){
		Vector2 factor = SetFactor(_screenX,_screenY);

		return new Rect( _x*factor.x , _y*factor.x - _sizeY*factor.x/2,_sizeX*factor.x,_sizeY*factor.x);
	}
	private Vector2 SetFactor(float _screenX,float _screenY){
		Vector2 factor = Vector2.zero;
		
		// The factor comes from the passed dimensions rather than Screen, so these overloads can
		// lay out for a size other than the current screen.
		factor.x = _screenX / 2048;
		factor.y = _screenY / 1536;

		return factor;
	}
	private Vector2 SetFactor(){
		Vector2 factor = Vector2.zero;

		factor.x = Screen.width / 2048f;
		factor.y = Screen.height / 1536f;

		return factor;
	}
	public Vector2 GetFactor(){
		GlobalFactor.x = Screen.width / 2048f;
		GlobalFactor.y = Screen.height / 1536f;

		return GlobalFactor;
	}
}
