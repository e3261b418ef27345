/*
 * Spawns coin layouts by instantiating a prefab at computed positions in the y–z plane, leaving x
 * unchanged. Because Vector3 is a struct, each method steps its own copy of pos. Grid layouts size
 * their steps from the prefab's MeshFilter bounds times local scale plus spacing, while arc
 * layouts step z by spacing alone.
 */
using UnityEngine;


public class PropManager : MonoBehaviour {

	public static PropManager instance;
	void Start () {
		instance = this;
	
	}
	public void LoadCoinCurve(Transform go, Vector3 pos, int num, float spacing){
		if(go != null){
			Vector2 mCurvePos = new Vector2(pos.z,pos.y);
			// The apex z sits just past the middle step: num=4, spacing=1 and start z=0 give
			// zP=0+(2+0.5)*1=2.5, and num=3 gives zP=2. num/2 is integer division.
			float zP = mCurvePos.x + ((num / 2)+((num % 2==0)?0.5f:1f)) * spacing;
			// yP is chosen so the first coin lands at the starting height: for num=4,
			// yP=(1-2.5)²/4=0.5625, and at z=1 the loop gives 0.5625-0.5625=0.
			float yP = mCurvePos.y + Mathf.Pow((pos.z+spacing)-zP,2)/((num));
			// Traced for num=4, the heights are 0, 0.5, 0.5, 0 at z=1..4. Dividing by num flattens
			// the arc as num grows, and num=0 spawns nothing.
			for(int i =0 ; i < num;++ i){
				pos.z += spacing;
				pos.y =yP - (Mathf.Pow(pos.z-zP,2)/(num));

				GameObject.Instantiate(go.gameObject,pos,Quaternion.identity);
			}
		}
	}
	public void LoadCoinCurve2(Transform go, Vector3 pos, int num, float spacing){
		if(go != null){
			Vector2 mCurvePos = new Vector2(pos.z,pos.y);
			float zP = mCurvePos.x + ((num / 2)+((num % 2==0)?0.5f:1f)) * spacing;
			float yP = mCurvePos.y + Mathf.Pow((pos.z+spacing)-zP,2)/num;
			for(int i =0 ; i < num;++ i){
				pos.z += spacing;
				pos.y =yP - (Mathf.Pow(pos.z-zP,2)/num);
				GameObject.Instantiate(go.gameObject,pos,Quaternion.identity);
			}
		}
	}

	public void LoadCoinLine(Transform go, Vector3 pos, int num, float spacing){
		if(go != null){
			// The step is the prefab's mesh x extent times its local x scale plus the gap, and go
			// must have a MeshFilter. Coins are laid edge to edge along +z.
			float width = go.GetComponent<MeshFilter>().mesh.bounds.size.x*go.transform.localScale.x + spacing;
			for(int i =0 ; i < num;++ i){
				GameObject.Instantiate(go.gameObject,pos,Quaternion.identity);
				pos.z += width;
			}
		}
	}

	public void LoadCoinSquare(Transform go, Vector3 pos, int row,int col, float spacing){
		if(go != null){
			float width = go.GetComponent<MeshFilter>().mesh.bounds.size.x*go.transform.localScale.x + spacing;
			float height = go.GetComponent<MeshFilter>().mesh.bounds.size.y*go.transform.localScale.y + spacing;
			for(int r =0 ; r < row;++ r){
				for(int i =0 ; i < col;++ i){
					GameObject.Instantiate(go.gameObject,pos,Quaternion.identity);
					pos.z += width;
				}
				// Undoes the last advance and flips direction so the rows snake: row=2, col=3,
				// width=1 gives z 0,1,2 on the first row and 2,1,0 one height above.
				pos.z -= width;
				pos.y += height;
				width = -width;
			}
		}
	}

	public void LoadCoinTriangle(Transform go, Vector3 pos, int num, float spacing){
		if(go != null){
			float width = go.GetComponent<MeshFilter>().mesh.bounds.size.x*go.transform.localScale.x + spacing;
			float height = go.GetComponent<MeshFilter>().mesh.bounds.size.y*go.transform.localScale.y + spacing;
			int rowCoins = num;
			for(int r =0 ; r <num;++ r){
				for(int i =0 ; i < rowCoins;++ i){
					GameObject.Instantiate(go.gameObject,pos,Quaternion.identity);
					pos.z += width;
				}
				rowCoins--;
				// Backing up 1.5 widths starts the shorter next row half a width inward: num=3,
				// width=1 gives z 0,1,2, then 1.5,0.5, then 1, a centered pyramid.
				pos.z -= width*1.5f;
				pos.y += height;
				width = -width;
			}
		}
	}

	public void LoadCoinRound(Transform go, Vector3 pos, int num, float spacing){
	}

	public void LoadCoinAnular(Transform go, Vector3 pos, int num, float spacing){
	}

	public void LoadCoinMethodUp(Transform go, Vector3 pos, int num, float spacing){
		if (go != null) {
			float width = go.GetComponent<MeshFilter>().mesh.bounds.size.x*go.transform.localScale.x + spacing;
			float height= go.GetComponent<MeshFilter>().mesh.bounds.size.y*go.transform.localScale.y + spacing;
			for(int  i=0 ; i<num;++i){
				GameObject.Instantiate(go.gameObject,pos,Quaternion.identity);
				pos.y += height;
			}
			// After the column, pos.y is one height past the top coin, so dropping two heights
			// places the first arrowhead pair one level below the top.
			pos.y -= height*2;
			// The wing offset is height·tan30°, about 0.577·height; the next pair goes one more
			// level down at ±2 offsets, forming an upward arrowhead.
			width =  height*Mathf.Tan(30*Mathf.PI/180);
			pos.z -= width;
			GameObject.Instantiate(go.gameObject,pos,Quaternion.identity);
			pos.z += width*2;
			GameObject.Instantiate(go.gameObject,pos,Quaternion.identity);
			pos.y -= height;
			pos.z +=  width;
			GameObject.Instantiate(go.gameObject,pos,Quaternion.identity);
			pos.z -= width*4;
			GameObject.Instantiate(go.gameObject,pos,Quaternion.identity);

		}
	}

	public void LoadCoinMethodRight(Transform go, Vector3 pos, int num, float spacing){
		if (go != null) {
			float width = go.GetComponent<MeshFilter>().mesh.bounds.size.x*go.transform.localScale.x + spacing;
			float height= go.GetComponent<MeshFilter>().mesh.bounds.size.y*go.transform.localScale.y + spacing;
			for(int  i=0 ; i<num;++i){
				GameObject.Instantiate(go.gameObject,pos,Quaternion.identity);
				pos.z += width;
			}
			// Mirror of LoadCoinMethodUp along z: a row of num coins with an arrowhead pointing
			// +z, its offsets height=width·tan30° above and below the row.
			pos.z -= width*2;
			height =  width*Mathf.Tan(30*Mathf.PI/180);
			pos.y -= height;
			GameObject.Instantiate(go.gameObject,pos,Quaternion.identity);
			pos.y += height*2;
			GameObject.Instantiate(go.gameObject,pos,Quaternion.identity);
			pos.z -= width;
			pos.y +=  height;
			GameObject.Instantiate(go.gameObject,pos,Quaternion.identity);
			pos.y -= height*4;
			GameObject.Instantiate(go.gameObject,pos,Quaternion.identity);
			
		}
	}

	/// <summary>
	/// Lays the same arc as LoadCoinCurve, from the same formulas.
	/// </summary>
	public void LoadCoinMethodDowan(Transform go, Vector3 pos, int num, float spacing){
		Vector2 mCurvePos = new Vector2(pos.z,pos.y);
		float zP = mCurvePos.x + ((num / 2)+((num % 2==0)?0.5f:1f)) * spacing;
		float yP = mCurvePos.y + Mathf.Pow((pos.z+spacing)-zP,2)/((num));
		for(int i =0 ; i < num;++ i){
			pos.z += spacing;
			pos.y =yP - (Mathf.Pow(pos.z-zP,2)/(num));
			
			GameObject.Instantiate(go.gameObject,pos,Quaternion.identity);
		}
	}
	public void LoadCoinMethodLeft(Transform go, Vector3 pos, int num, float spacing){
		Vector2 mCurvePos = new Vector2(pos.z,pos.y);
		float zP = mCurvePos.x + ((num / 2)+((num % 2==0)?0.5f:1f)) * spacing;
		float yP = mCurvePos.y + Mathf.Pow((pos.z+spacing)-zP,2)/((num));
		for(int i =0 ; i < num;++ i){
			pos.z += spacing;
			pos.y =yP - (Mathf.Pow(pos.z-zP,2)/(num));
			
			GameObject.Instantiate(go.gameObject,pos,Quaternion.identity);
		}
	}
	public void LoadCoinMethodA(Transform go, Vector3 pos, int num, float spacing){
		Vector2 mCurvePos = new Vector2(pos.z,pos.y);
		float zP = mCurvePos.x + ((num / 2)+((num % 2==0)?0.5f:1f)) * spacing;
		float yP = mCurvePos.y + Mathf.Pow((pos.z+spacing)-zP,2)/((num));
		for(int i =0 ; i < num;++ i){
			pos.z += spacing;
			pos.y =yP - (Mathf.Pow(pos.z-zP,2)/(num));
			
			GameObject.Instantiate(go.gameObject,pos,Quaternion.identity);
		}
	}

	public void LoadCoinMethodZ(Transform go, Vector3 pos, int num, float spacing){
		Vector2 mCurvePos = new Vector2(pos.z,pos.y);
		float zP = mCurvePos.x + ((num / 2)+((num % 2==0)?0.5f:1f)) * spacing;
		float yP = mCurvePos.y + Mathf.Pow((pos.z+spacing)-zP,2)/((num));
		for(int i =0 ; i < num;++ i){
			pos.z += spacing;
			pos.y =yP - (Mathf.Pow(pos.z-zP,2)/(num));
			
			GameObject.Instantiate(go.gameObject,pos,Quaternion.identity);
		}
	}
	
}
