/*
 * Title screen component exposing one SubStructureInitializer reference field.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleView : MonoBehaviour
{
    public SubStructureInitializer subStructure;
}
