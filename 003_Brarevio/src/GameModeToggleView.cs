/*
 * Declares a MonoBehaviour component that has no fields or methods.
 */
using DG.Tweening;
using DalriVia.View;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class GameModeToggleView : MonoBehaviour {
}
