/*
 * Replaces the widget's hit check so that pointer events register only where the texture's alpha
 * reaches threshold. HitCheck moves the point into local space and walks the drawn geometry one
 * quad at a time, testing each as two triangles. CheckTriangle tests whether the point lies inside
 * a triangle using area ratios, then samples the texture at the interpolated UV.
 */
using UnityEngine;

//特定テクスチャ内の指定アルファ値以上の場合のみUI部品がマウスイベントを有効にする
[RequireComponent(typeof(UIWidget))]
public class UIHitAlphaTest : MonoBehaviour {
	[Range(0.01f, 1f)]
	public float threshold = 0.5f;

	void Start() {
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) {
			w.hitCheck = new UIWidget.HitCheck(HitCheck);
		}
	}

	//指定座標がUI部品と重なっている時にtrueを返してUIイベントが呼ばれるようにする
	//これはon_pressなどのイベントの動作チェックではなくイベントが呼ばれるかのチェックを行うメソッド
	bool HitCheck(Vector3 worldPos) {
		UIWidget w = GetComponent<UIWidget>();
		Vector3 localPos = w.cachedTransform.InverseTransformPoint(worldPos);

		//参照テクスチャがTexture2Dでない場合（Atlasとか）はいったん悩まないでUIのクリックを通す
		Texture2D tex = w.mainTexture as Texture2D;
		if (tex == null) {
			return true;
		}

		//UIWidgetの描画に使われてるメッシュのポリゴン毎に判定を行う
		for (int i = 0; i < w.geometry.verts.size; i += 4) {
			if (CheckTriangle(localPos,
					w.geometry.verts[i], w.geometry.verts[i + 2], w.geometry.verts[i + 1],
					w.geometry.uvs[i], w.geometry.uvs[i + 2], w.geometry.uvs[i + 1], tex) ||
				CheckTriangle(localPos,
					w.geometry.verts[i], w.geometry.verts[i + 3], w.geometry.verts[i + 2],
					w.geometry.uvs[i], w.geometry.uvs[i + 3], w.geometry.uvs[i + 2], tex)) {
				//UIWidgetの描画に使われてるメッシュのポリゴンのうち
				//アルファ値要件を満たすものが一つでも見つかればイベントが通るようにしている
				//逆に全ポリゴンが要件を満たしていないとイベントが貫通するようになる
				return true;
			}
		}
		//全てのポリゴンが範囲外の場合はバツ判定
		return false;
	}

	//v1,v2,v3が三角形を成す座標でuv1,uv2,uv3はテクスチャ参照用座標
	bool CheckTriangle(Vector3 pos, Vector3 v1, Vector3 v2, Vector3 v3, Vector2 uv1, Vector2 uv2, Vector2 uv3, Texture2D tex) {
		//指定座標(pos)が三角形v1,v2,v3の上にのっているかどうかをまず判定
		pos.z = 0f;
		// The cross product's length is twice the triangle's area, and near-zero triangles are
		// rejected before any division by it.
		var vn = Vector3.Cross(v3 - v1, v2 - v1);
		if (vn.sqrMagnitude < 0.01f) {
			return false;
		}
		pos -= Vector3.Dot(pos - v1, vn) * vn;
		float area = vn.magnitude;
		// Each ratio is a sub-triangle's area over the whole triangle's area, so none can be
		// negative. A point outside the triangle makes the areas sum past the whole, which drives
		// c below zero. A point at v1 gives a=1, b=0, c=0.
		float a = Vector3.Cross(v2 - pos, v3 - pos).magnitude / area;
		if (a < 0f || 1f < a) {
			return false;
		}
		float b = Vector3.Cross(v3 - pos, v1 - pos).magnitude / area;
		if (b < 0f || 1f < b) {
			return false;
		}
		float c = 1f - a - b;
		if (c < 0f || 1f < c) {
			return false;
		}

		//三角形の上に乗っていた場合はテクスチャの色が指定アルファ値以上かどうかで判定
		var uv = uv1 * a + uv2 * b + uv3 * c;
		// UVs run from 0 to 1, so uv.x 0.5 on a 256-wide texture samples column 128.
		return tex.GetPixel((int)(uv.x * tex.width), (int)(uv.y * tex.height)).a >= threshold;
	}
}
