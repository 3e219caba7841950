/*
 * Tracks materials by owner so they can be destroyed together. AddMaterial files each material
 * under its owner, and CleanupMaterials destroys that owner's materials and forgets the owner.
 */
using System.Collections.Generic;
using UnityEngine;

public static class MaterialUtil
{
    // Fields

    private static Dictionary<object, List<Material>> _materials = new Dictionary<object, List<Material>>(ReferenceEqualityComparer.Instance);

    // Methods

    public static void AddMaterial(object owner, Material material)
    {
        List<Material> materials;
        if (!_materials.TryGetValue(owner, out materials))
        {
            materials = new List<Material>();
            _materials[owner] = materials;
        }
        materials.Add(material);
    }

    public static void CleanupMaterials(object owner)
    {
        List<Material> materials;
        if (_materials.TryGetValue(owner, out materials))
        {
            foreach (Material material in materials)
            {
                Object.Destroy(material);
            }
            _materials.Remove(owner);
        }
    }
}
