using System.Collections.Generic;
using UnityEngine;

public class FxSkillIndicator : FxMonoElement
{
    /// <summary>
    /// 위치, 회전 효과 재생 시간
    /// </summary>
    public float Duration = 1f;

    /// <summary>
    /// 마테리얼
    /// </summary>
    public Material Material;

    /// <summary>
    /// 그레이디언트
    /// </summary>
    public Gradient Gradient;

    public SkillIndicatorType Type;

    /// <summary>
    /// 사각형(마름모꼴 모양의 사각형) 사이즈
    /// </summary>
    public float Size = 1f;

    /// <summary>
    /// 4분면으로 나눔
    /// </summary>
    public bool Quadrant;

    /// <summary>
    /// 라인 너비
    /// </summary>
    public float Width = 1f;

    /// <summary>
    /// 부채꼴 각도
    /// </summary>
    public float Angle = 90f;

    /// <summary>
    /// 섹터각
    /// </summary>
    public float SectorAngle = 10f;

    /// <summary>
    /// 한 세그먼트의 크기
    /// </summary>
    public float SegmentSize = 1f;

    /// <summary>
    /// 텍스쳐 타일링
    /// </summary>
    public int Tiling = 1;

    /// <summary>
    /// 텍스쳐 미러링
    /// </summary>
    public bool Mirroring;

    /// <summary>
    /// 내부 사이즈
    /// </summary>
    public float InnerSize;

    /// <summary>
    /// 지면으로부터 살짝 띄워진 y값
    /// </summary>
    private const float Y = 0.1f;

    /// <summary>
    /// 재생중 여부
    /// </summary>
    private bool mPlaying = false;

    /// <summary>
    /// 경과시간
    /// </summary>
    private float mElapsedTime = 0f;

    /// <summary>
    /// 메쉬 렌더러
    /// </summary>
    private MeshRenderer mRenderer;

    /// <summary>
    /// 파괴시
    /// </summary>
    private void OnDestroy()
    {
        // The mesh was built by InitRenderer for this component alone, so it is destroyed here
        // rather than left behind.
        var meshFilter = GetComponent<MeshFilter>();

        if (meshFilter != null)
        {
            if (meshFilter.sharedMesh != null)
            {
                Destroy(meshFilter.sharedMesh);
                meshFilter.sharedMesh = null;
            }
        }

        // The per-renderer material made by reading .material in Update is destroyed as well.
        if (mRenderer != null && mRenderer.sharedMaterial != null && mRenderer.sharedMaterial != Material)
        {
            Destroy(mRenderer.sharedMaterial);
        }

        mRenderer = null;
        mPlaying = false;
    }

    /// <summary>
    /// 밸리데이션
    /// </summary>
    private void OnValidate()
    {
        // Rebuilding only in play mode; in the editor there is no generated mesh to replace.
        if (!Application.isPlaying)
        {
            return;
        }

        // Clears the mesh and mRenderer so that Play rebuilds with the edited values, since
        // InitRenderer returns early once mRenderer is set.
        OnDestroy();
        Play(null);
    }

    #region 갱신
    /// <summary>
    /// 갱신
    /// </summary>
    private void Update()
    {
        mElapsedTime += Time.deltaTime;

        if (Duration > 0f)
        {
            // 그레이디언트 계산
            var color = Gradient.Evaluate((mElapsedTime / Duration) % 1f);
            // Reading .material makes a per-renderer material instance, so the shared Material
            // asset keeps its color.
            mRenderer.material.color = color;
        }
    }

    /// <summary>
    /// 렌더러 초기화
    /// </summary>
    private void InitRenderer()
    {
        if (mRenderer != null)
        {
            return;
        }

        Mesh mesh = null;

        switch (Type)
        {
            case SkillIndicatorType.Square:
                mesh = CreateSquare(Size, Quadrant);
                break;
            case SkillIndicatorType.Line:
                mesh = CreateLine(Width, Size);
                break;
            case SkillIndicatorType.Pie:
                mesh = CreatePie(Size, InnerSize, Angle, SectorAngle, SegmentSize, Tiling, Mirroring);
                break;
        }

        // An unknown Type leaves no mesh and no renderer, and Update would then fail on mRenderer.
        if (mesh == null)
        {
            return;
        }

        // Bounds are recalculated after the vertices are set so that culling uses the generated
        // shape.
        mesh.RecalculateBounds();
        mesh.RecalculateNormals();

        var meshFilter = this.SafeGetComponent<MeshFilter>();
        meshFilter.sharedMesh = mesh;

        mRenderer = this.SafeGetComponent<MeshRenderer>();
        mRenderer.material = Material;
    }

    /// <summary>
    /// 정사각형 생성
    /// </summary>
    /// <param name="size"></param>
    /// <param name="quadrant"></param>
    /// <returns></returns>
    private Mesh CreateSquare(float size, bool quadrant)
    {
        var halfSize = size * 0.5f;
        var mesh = new Mesh();

        mesh.hideFlags = HideFlags.DontSave;
        mesh.name = "square";

        // Nine vertices on a 3x3 grid, with the centre at the origin; UVs mirror about the centre
        // lines so each quadrant shows the same texture.
        if (quadrant)
        {
            /* 사각형, 4분면으로 분리
				F E D
				C B A
				0 1 2
			 */

            // 정점들
            mesh.vertices = new Vector3[] {
				new Vector3(-halfSize, Y, -halfSize), // 0
				new Vector3(0f, Y, -halfSize), // 1
				new Vector3(halfSize, Y, -halfSize), // 2

				new Vector3(-halfSize, Y, 0f), // 3
				new Vector3(0f, Y, 0f), // 4
				new Vector3(halfSize, Y, 0f), // 5

				new Vector3(-halfSize, Y, halfSize), // 6
				new Vector3(0f, Y, halfSize), // 7
				new Vector3(halfSize, Y, halfSize), // 8
			};

            // 별도
            mesh.uv = new Vector2[] {
				new Vector2(0f, 1f), // F
				new Vector2(1f, 1f), // E
				new Vector2(0f, 1f), // D

				new Vector2(0f, 0f), // C
				new Vector2(1f, 0f), // B
				new Vector2(0f, 0f), // A

				new Vector2(0f, 1f), // 6
				new Vector2(1f, 1f), // 7
				new Vector2(0f, 1f), // 8
			};

            // 트라이앵글
            mesh.triangles = new int[] {
				0, 3, 1,
				1, 3, 4,
				1, 4, 2,
				2, 4, 5,

				3, 6, 4,
				4, 6, 7,
				4, 7, 5,
				5, 7, 8,
			};
        }
        else
        {
            /* 사각형
				3 1
				2 0
				*/

            // 정점들
            mesh.vertices = new Vector3[] {
				new Vector3(-halfSize, Y, -halfSize),
				new Vector3(halfSize, Y, -halfSize),
				new Vector3(-halfSize, Y, halfSize),
				new Vector3(halfSize, Y, halfSize),
			};

            // 별도
            mesh.uv = new Vector2[] {
				new Vector2(0f, 0f),
				new Vector2(1f, 0f),
				new Vector2(0f, 1f),
				new Vector2(1f, 1f),
			};

            // 트라이앵글
            mesh.triangles = new int[] {
				0, 2, 1,
				1, 2, 3,
			};
        }

        return mesh;
    }

    /// <summary>
    /// 라인 생성
    /// </summary>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <returns></returns>
    private Mesh CreateLine(float width, float height)
    {
        /* 사각형
			3 1
			2 0
		 */

        var halfWidth = width * 0.5f;

        // 정점들
        var vertices = new Vector3[] {
			new Vector3(-halfWidth, Y, 0f),
			new Vector3(halfWidth, Y, 0f),
			new Vector3(-halfWidth, Y, height),
			new Vector3(halfWidth, Y, height),
		};

        // 별도
        var normals = new Vector2[] {
			new Vector2(0f, 0f),
			new Vector2(1f, 0f),
			new Vector2(0f, 1f),
			new Vector2(1f, 1f),
		};

        // 트라이앵글
        var triangles = new int[] {
			0, 2, 1,
			1, 2, 3,
		};

        var mesh = new Mesh();

        mesh.hideFlags = HideFlags.DontSave;
        mesh.name = "line";

        mesh.vertices = vertices;
        mesh.uv = normals;
        mesh.triangles = triangles;

        return mesh;
    }

    /// <summary>
    /// 부채꼴 생성
    /// </summary>
    /// <param name="radius">반지름</param>
    /// <param name="innerRadius">내부 반지름</param>
    /// <param name="angle">각도</param>
    /// <param name="sectorAngle">섹터 각도</param>
    /// <param name="segmentSize">세그먼트 크기</param>
    /// <param name="tiling">텍스쳐링</param>
    /// <param name="mirroring">텍스쳐 미러링</param>
    /// <returns></returns>
    private Mesh CreatePie(float radius, float innerRadius, float angle, float sectorAngle, float segmentSize, int tiling, bool mirroring)
    {
        // 섹터 각도 설정
        sectorAngle = Mathf.Max(sectorAngle, 1f);

        // 세그먼트 수치
        segmentSize = Mathf.Max(segmentSize, Y);

        // 텍스쳐 수치
        tiling = Mathf.Max(tiling, 1);

        // 섹터 증분 개수
        var sector = Mathf.Max(1, Mathf.RoundToInt(angle / sectorAngle));
        // Trims sectors to a multiple of tiling; with 9 sectors and tiling 2, 8 remain.
        if (mirroring)
        {
            // 텍스쳐 어긋나는거 방지
            sector = Mathf.Max(tiling, sector - sector % tiling);
        }

        // 세그먼트 개수
        var segment = Mathf.Max(1, Mathf.RoundToInt((radius - innerRadius) / segmentSize));

        // 총 트라이앵글
        var totalTris = sector * 2 * segment;

        // 총 정점
        var totalVertices = (sector + 1) * (segment + 1);

        var vertices = new List<Vector3>(totalVertices);
        var uv = new List<Vector2>(totalVertices);
        var triangles = new List<int>(totalTris * 3);

        var halfAngle = angle * 0.5f;
        var startAngle = -halfAngle;
        var endAngle = halfAngle;

        // 정점 생성
        for (int i = 0; i <= sector; ++i)
        {
            var t = (float)i / sector;
            // Negated so that, with -sin for x below, the fan runs symmetric about +Z from
            // -angle/2 to +angle/2.
            var angleT = -Mathf.Lerp(startAngle, endAngle, t) * Mathf.Deg2Rad;
            var cos = Mathf.Cos(angleT);
            var sin = Mathf.Sin(angleT);

            var u = t * tiling;
            if (mirroring)
            {
                // u ping-pongs between 0 and 1, so u 1.5 becomes 0.5 and neighbouring tiles mirror
                // rather than jump.
                u %= 2;
                if (u > 1)
                {
                    u = 2 - u;
                }
            }

            // Each column is stored from the outer radius inward, so index j within a column means
            // s = j/segment descending; the triangle loop below relies on this order.
            for (int j = segment; j >= 0; --j)
            {
                var s = (float)j / segment;
                var r = Mathf.Lerp(innerRadius, radius, s);

                vertices.Add(new Vector3(-sin * r, Y, cos * r));
                uv.Add(new Vector2(u, s));
            }
        }

        // 세그먼트 생성
        for (int i = 0; i < sector; ++i)
        {
            // Each column holds segment + 1 vertices, so column i starts at i * (segment + 1).
            var index = i * (segment + 1);
            var next = (i + 1) * (segment + 1);

            for (int j = 0; j < segment; ++j)
            {
                var v0 = index + j;
                var v1 = next + j;

                triangles.Add(v0);
                triangles.Add(v1);
                triangles.Add(v0 + 1);

                triangles.Add(v0 + 1);
                triangles.Add(v1);
                triangles.Add(v1 + 1);
            }
        }

        var mesh = new Mesh();
        mesh.hideFlags = HideFlags.DontSave;
        mesh.name = "pie";

        mesh.vertices = vertices.ToArray();
        mesh.uv = uv.ToArray();
        mesh.triangles = triangles.ToArray();

        return mesh;
    }
    #endregion

    #region 인터페이스
    /// <summary>
    /// 초기화
    /// </summary>
    /// <param name="fx"></param>
    public override void Init(Fx fx)
    {
        mPlaying = false;
    }

    /// <summary>
    /// 재생
    /// </summary>
    /// <param name="targetTm"></param>
    public override void Play(Transform targetTm)
    {
        // The timer restarts on each Play even when the mesh is already built.
        mElapsedTime = 0f;

        if (mPlaying)
        {
            return;
        }

        InitRenderer();

        mPlaying = true;
    }

    /// <summary>
    /// 정지
    /// </summary>
    /// <param name="immediately"></param>
    public override void Stop(bool immediately)
    {
        mPlaying = false;
    }

    /// <summary>
    /// 루프
    /// </summary>
    public override bool Loop
    {
        get
        {
            return true;
        }
        set
        {
        }
    }

    /// <summary>
    /// 생존 확인
    /// </summary>
    public override bool Alive
    {
        get
        {
            return mPlaying;
        }
    }
    #endregion
}
