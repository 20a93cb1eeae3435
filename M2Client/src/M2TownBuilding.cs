/*
 * Sets up a town building object. InitComponent resets the destruction state and fetches a move
 * system. It turns off an optional child photo camera and moves default-layer renderers to layer
 * 10. It makes sure at least one NavMeshObstacle exists, takes the tallest obstacle as Hight, and
 * adds trigger colliders unless the object is a ruin. Map meshes and renderer tags are cached
 * there for SetColor. Destruction is shown through a DestructionSystem found among the children.
 */
using System;
using SytaVia;
using UnityEngine;
using UnityEngine.AI;

public class M2TownBuilding : M2Object
{
    #region [Public : Properties]

    public int BuildingTableID { get; set; }

    public BuildingMoveSystem moveSystem { get; set; }

    public PhotoCamera BuildingPhotoCamera { get; set; }

    public Action OnClickFunc;

    public float Hight
    {
        get;
        private set;
    }

    #endregion

    #region [Public : M2Object]

    public override M2ObjectType Type { get { return M2ObjectType.TownBuilding; } }

    public override void OnSpawn()
    {
        base.OnSpawn();
        transform.localScale = Vector3.one;
    }

    public override void InitComponent()
    {
        base.InitComponent();

        // Virtual, so a subclass override runs here, before the rest of the base setup and before
        // the subclass's own InitComponent steps.
        SetDestructionEffect(BuildingState.Normal);

        moveSystem = gameObject.SafeGetComponent<BuildingMoveSystem>();

        var camera = gameObject.GetComponentInChildren<Camera>();
        if (camera != null)
        {
            BuildingPhotoCamera = camera.gameObject.SafeGetComponent<PhotoCamera>();
            BuildingPhotoCamera.StudioLights = null;
            BuildingPhotoCamera.gameObject.SetActive(false);
        }

        var renderers = GetComponentsInChildren<Renderer>(true);
        // With no renderers the method stops here. Map meshes, obstacles, Hight, colliders, the
        // mask shader and renderer tags are all skipped, so SetColor then has nothing to tint.
        if (renderers.Length <= 0)
            return;
        for (int i = 0; i < renderers.Length; ++i)
            if (renderers[i].gameObject.layer == 0)
                renderers[i].gameObject.layer = 10;

        mMapMeshes = GetComponentsInChildren<MapMeshInfo>(true);

        var obstacles = gameObject.GetComponentsInChildren<NavMeshObstacle>(true);
        if (obstacles.Length == 0)
        {
            // A building without any obstacle gets one sized to its renderers; its height then
            // counts toward Hight.
            var obstacle = AddDefaultObstacle(renderers);
            if (obstacle != null)
                obstacles = new[] { obstacle };
        }

        // Hight ends as the largest obstacle height, or 0 without obstacles. Heights 3 and 5 give
        // 5.
        Hight = 0;
        for (var i = 0; i < obstacles.Length; ++i)
        {
            var obstacleHeight = obstacles[i].height;
            if (Hight < obstacleHeight)
                Hight = obstacleHeight;
        }

        // Buildings whose name starts with the ruin prefix get no trigger colliders.
        var isRuinBuilding = gameObject.name.StartsWith("OBJ_BUILDING@TOWN_RUIN");
        if (!isRuinBuilding)
            for (var i = 0; i < obstacles.Length; ++i)
                AddCollider(obstacles[i]);
        
        GraphicUtil.SetMaskShader(gameObject, 0);

        mRendererTags = GetComponentsInChildren<BaseRendererTag>(true);
    }

    /// <summary>
    /// Merges the world bounds of all renderers, starting from the first and widening with each of
    /// the others. On x, ranges 0..2 and 1..5 give 0..5; a single renderer is used as is. The
    /// center is turned into local space, and the obstacle carves the NavMesh at once on any
    /// movement.
    /// </summary>
    private NavMeshObstacle AddDefaultObstacle(Renderer[] renderers)
    {
        if (renderers == null || renderers.Length == 0)
            return null;
        
        var bounds = renderers[0].bounds;
        var min = new Vector3();
        var max = new Vector3();
        for (var i = 1; i < renderers.Length; ++i)
        {
            min.x = Mathf.Min(bounds.min.x, renderers[i].bounds.min.x);
            min.y = Mathf.Min(bounds.min.y, renderers[i].bounds.min.y);
            min.z = Mathf.Min(bounds.min.z, renderers[i].bounds.min.z);

            max.x = Mathf.Max(bounds.max.x, renderers[i].bounds.max.x);
            max.y = Mathf.Max(bounds.max.y, renderers[i].bounds.max.y);
            max.z = Mathf.Max(bounds.max.z, renderers[i].bounds.max.z);

            bounds.SetMinMax(min, max);
        }

        var obstacle = gameObject.SafeGetComponent<NavMeshObstacle>();
        obstacle.size = bounds.size;
        obstacle.center = transform.InverseTransformPoint(bounds.center);
        obstacle.carveOnlyStationary = false;
        obstacle.carvingMoveThreshold = 0f;
        obstacle.carvingTimeToStationary = 0f;
        obstacle.carving = true;

        return obstacle;
    }

    private void AddCollider(NavMeshObstacle obstacle)
    {
        // Builds a trigger collider that matches the obstacle's shape and size.
        if (obstacle.shape == NavMeshObstacleShape.Box)
        {
            var boxCollider = obstacle.SafeGetComponent<BoxCollider>();
            boxCollider.center = obstacle.center;
            boxCollider.size = obstacle.size;
            boxCollider.isTrigger = true;
        }
        else if (obstacle.shape == NavMeshObstacleShape.Capsule)
        {
            var capsuleCollider = obstacle.SafeGetComponent<CapsuleCollider>();
            capsuleCollider.center = obstacle.center;
            // Collider height matches the obstacle height, because the obstacle's height value is
            // the full extent.
            capsuleCollider.height = obstacle.height;
            capsuleCollider.radius = obstacle.radius;
            capsuleCollider.isTrigger = true;
        }

        var rigidbody = obstacle.SafeGetComponent<Rigidbody>();
        // A kinematic Rigidbody is added for each obstacle, whatever its shape.
        rigidbody.isKinematic = true;
    }

    #endregion

    #region [Public]

    public bool Init(string name) { return false; }

    #endregion

    private MapMeshInfo[] mMapMeshes;
    private BaseRendererTag[] mRendererTags;
    private DestructionSystem mDestructionSytem;

    public void SetColor(Color roofColor, Color mainColor)
    {
        // Map meshes take precedence; renderer tags are tinted only when there are no map meshes,
        // with white as the third color.
        if (mMapMeshes != null && mMapMeshes.Length > 0)
        {
            foreach (var mapMesh in mMapMeshes)
                mapMesh.SetVarColors(roofColor, mainColor);
        }
        else
        {
            if (mRendererTags != null)
            {
                foreach (var rendererTag in mRendererTags)
                    rendererTag.SetVarColors(roofColor, mainColor, Color.white);
            }
        }
    }
    
    public virtual void SetDestructionEffect(BuildingState state)
    {
        // The DestructionSystem is looked up again on each call, inactive children included; if
        // there is none, nothing changes.
        mDestructionSytem = gameObject.GetComponentInChildren<DestructionSystem>(true);
        if (mDestructionSytem == null)
            return;

        switch(state)
        {
            // Destruction sets the rate to 1, and every other state sets it to 0.
            case BuildingState.Destruction:
                mDestructionSytem.DestructionRate = 1f;
                break;
            default:
                mDestructionSytem.DestructionRate = 0;
                break;
        }
    }

	public void SetDestructionRate (float destructionRate)
	{
		mDestructionSytem = gameObject.GetComponentInChildren<DestructionSystem>(true);
		if (mDestructionSytem == null)
			return;

		// The rate is passed through unchanged.
		mDestructionSytem.DestructionRate = destructionRate;
	}
}
