/*
 * Turns each part's voxel data into clickable cube meshes and keeps the cubes in step with it. For
 * every part it subscribes to voxel adds and removes before loading saved data, so loaded voxels
 * get cubes too. Each added voxel gets a ProBuilder cube, a box collider for mouse editing, and
 * subscriptions that recolour, show, hide or destroy the cube. Mouse edits in Part mode write back
 * into the same collection, so attaching and erasing pass through the add and remove handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.ProBuilder;
using UniRx;
using UniRx.Triggers;

public class VEPartVOUseCase
{
    public void Initialize(VEPartVOs partVOs, VEPaletteVOs paletteVOs, VEUnitVO unitVO, VEStateVO stateVO, VoxelEditTransferer voxelEditTransferer)
    {
        // Add and remove subscriptions are tied to this empty object, so they last as long as it
        // does.
        var observer = new GameObject("Observer");

        // Set before loading, because load paths and materials both use the selected unit type.
        unitVO.unitTypeSelector.Set(voxelEditTransferer.unitType);

        partVOs.PartVOs.Values.ToList().ForEach(vo =>
        {
            vo.voxelVOs.ObserveAdd().Subscribe(voxelVO =>
            {
                ProBuilderMesh pbMesh = ShapeGenerator.CreateShape(ShapeType.Cube);
                // Voxel positions are in sixteenths of a world unit; for example, (16, 0, 8)
                // places a cube of side 1/16 at (1, 0, 0.5).
                pbMesh.transform.position = voxelVO.Value.position / 16f;
                pbMesh.transform.localScale = Vector3.one / 16f;

                // colorNumber selects a material from the unit's palette.
                var material = SingletonMonoBehaviour<PaletteHolder>.Instance.GetMaterial(unitVO.unitTypeSelector.GetValue(), voxelVO.Value.colorNumber);
                pbMesh.SetMaterial(pbMesh.faces, material);

                // ToMesh and then Refresh rebuild the mesh so the material takes effect.
                pbMesh.ToMesh();
                pbMesh.Refresh();


                var collider = pbMesh.gameObject.AddComponent<BoxCollider>();

                collider.OnMouseDownAsObservable()
                .Where(_ => stateVO.selectedMenuType.Value == VEViewMenuType.Part)
                .Subscribe(_ =>
                {
                    // Alt-click picks the clicked voxel's colour as the palette index instead of
                    // editing.
                    if (Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt))
                    {
                        paletteVOs.index.SetValueAndForceNotify(voxelVO.Value.colorNumber);
                        return;
                    }

                    switch (stateVO.brushType.Value)
                    {
                        case VEBrushType.Attach:
                            vo.TryAdd(new VEVoxelVO()
                            {
                                position = (collider.transform.position * 16f) + GetDirection(collider),
                                colorNumber = paletteVOs.index.Value
                            });
                            break;

                        case VEBrushType.Erase:
                            // The removal triggers the remove handler below, which leads to this
                            // cube being destroyed.
                            vo.voxelVOs.Remove(voxelVO.Value);
                            break;

                        case VEBrushType.Paint:
                            // Only the number changes; the colour watcher below applies the
                            // material.
                            voxelVO.Value.colorNumber = paletteVOs.index.Value;
                            break;

                        default:
                            Debug.Log("Unexpected Case");
                            break;
                    }

                }).AddTo(collider);

                // Holding the left button while hovering paints, so dragging colours several
                // voxels.
                collider.OnMouseOverAsObservable()
                .Where(_ => stateVO.selectedMenuType.Value == VEViewMenuType.Part)
                .Where(_ => Input.GetMouseButton(0))
                .Where(_ => stateVO.brushType.Value == VEBrushType.Paint)
                .Subscribe(_ =>
                {
                    voxelVO.Value.colorNumber = paletteVOs.index.Value;
                }).AddTo(collider);

                // colorNumber is a plain field, so it is polled every frame and the material is
                // reapplied when it changes.
                voxelVO.Value.ObserveEveryValueChanged(v => v.colorNumber)
                .Subscribe(n =>
                {
                    pbMesh.SetMaterial(pbMesh.faces, SingletonMonoBehaviour<PaletteHolder>.Instance.GetMaterial(unitVO.unitTypeSelector.GetValue(), n));
                    pbMesh.ToMesh();
                    pbMesh.Refresh();
                }).AddTo(pbMesh);

                voxelVO.Value.IsShown.Subscribe(b =>
                {
                    pbMesh.gameObject.SetActive(b);
                }).AddTo(pbMesh);

                var isAllMode = stateVO.editTypeSelector.GetValue() == VEEditType.All;
                var isPartTypeMatch = stateVO.partTypeSelector.GetValue() == vo.partType;
                // Initial visibility ignores the menu type: voxels of the selected part, or of
                // every part in All mode, show until the menu subscription next runs.
                voxelVO.Value.IsShown.SetValueAndForceNotify(isAllMode || isPartTypeMatch);

                // Only a true value destroys the cube; subscriptions added to pbMesh end with it.
                voxelVO.Value.IsRemoved.Where(r => r).Subscribe(_ =>
                {
                    Debug.Log("Removed");
                    UnityEngine.Object.Destroy(pbMesh.gameObject);
                }).AddTo(pbMesh);
            }).AddTo(observer);

            vo.voxelVOs.ObserveRemove().Subscribe(voxelVO =>
            {
                // Marks the removed voxel so its own subscription destroys its cube.
                voxelVO.Value.IsRemoved.SetValueAndForceNotify(true);
            }).AddTo(observer);

            // Loading after the subscriptions are in place lets each loaded voxel raise an add and
            // get a cube.
            new VEPartVOIOManager().LoadSteamLocalOrBuiltIn(unitVO.unitTypeSelector.GetValue(), vo);
        });
    }

    /// <summary>
    /// Finds which face of the clicked cube the pointer is on. A ray from the mouse is cast, and
    /// the hit point is compared with the hit collider's centre along each axis against half the
    /// collider's width. Returns the outward unit direction, or zero when nothing is hit.
    /// </summary>
    Vector3 GetDirection(Collider collider)
    {
        var ext = collider.bounds.size.x / 2;
        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        var direction = Vector3.zero;

        if (Physics.Raycast(ray, out var hit, Mathf.Infinity))
        {
            var hitPos = hit.point;

            float hitX = hitPos.x, hitY = hitPos.y, hitZ = hitPos.z;
            float ColX = hit.collider.transform.position.x,
                  ColY = hit.collider.transform.position.y,
                  ColZ = hit.collider.transform.position.z;

            // For example, for a 1/16 cube ext is 1/32, so a hit at centre x minus 1/32 lies on
            // the left face.
            if (Mathf.Approximately(ColX - hitX, ext))
            {
                direction = Vector3.left;
            }
            else if (Mathf.Approximately(ColX - hitX, -ext))
            {
                direction = Vector3.right;
            }
            else if (Mathf.Approximately(ColZ - hitZ, ext))
            {
                direction = Vector3.back;
            }
            else if (Mathf.Approximately(ColZ - hitZ, -ext))
            {
                direction = Vector3.forward;
            }
            else if (Mathf.Approximately(ColY - hitY, -ext))
            {
                direction = Vector3.up;
            }
            else
            {
                // Any hit matching none of the other faces is treated as the bottom face.
                direction = Vector3.down;
            }
        }

        return direction;
    }
}
