// Stand-in for Unity's Renderer, MeshRenderer and MeshFilter, written for this project. Nothing is drawn; the
// components keep their materials and meshes. Prefab files set them by name (sharedMaterials, sharedMesh, enabled).
namespace UnityEngine
{
    public partial class Renderer : Component
    {
        /// <summary>The copy this renderer made for <see cref="material"/>, so it is made only once.</summary>
        Material ownInstance;

        [field: SerializeField] public Material[] sharedMaterials { get; set; } = new Material[0];

        /// <summary>The first material; setting it replaces the first one (or makes the list if there is none).</summary>
        public Material sharedMaterial
        {
            get => sharedMaterials != null && sharedMaterials.Length > 0 ? sharedMaterials[0] : null;
            set
            {
                if (sharedMaterials == null || sharedMaterials.Length == 0) sharedMaterials = new[] { value };
                else sharedMaterials[0] = value;
            }
        }

        /// <summary>
        /// The renderer's own material: on first read the shared one is copied and the copy is used from then on,
        /// as Unity does. Setting it assigns the material as it is.
        /// </summary>
        public Material material
        {
            get
            {
                var shared = sharedMaterial;
                if (shared == null) return null;
                if (!ReferenceEquals(shared, ownInstance))
                {
                    ownInstance = new Material(shared) { name = shared.name + " (Instance)" };
                    ownInstance.CopyPropertiesFrom(shared);
                    sharedMaterial = ownInstance;
                }
                return ownInstance;
            }
            set => sharedMaterial = value;
        }
    }

    public partial class MeshRenderer : Renderer
    {
    }

    public partial class MeshFilter : Component
    {
        /// <summary>The mesh this filter made or was given through <see cref="mesh"/>; any other mesh is shared.</summary>
        Mesh ownMesh;

        [field: SerializeField] public Mesh sharedMesh { get; set; }

        /// <summary>
        /// The filter's own mesh: an empty one is created when none is set, and a shared one is copied on first
        /// read, as Unity does.
        /// </summary>
        public Mesh mesh
        {
            get
            {
                if (sharedMesh == null) sharedMesh = ownMesh = new Mesh();
                else if (!ReferenceEquals(sharedMesh, ownMesh)) sharedMesh = ownMesh = sharedMesh.Copy(sharedMesh.name + " Instance");
                return sharedMesh;
            }
            set => sharedMesh = ownMesh = value;
        }
    }
}
