/*
 * Contract for objects holding a TextMeshPro text and a stream of text changes.
 */
using UnityEngine;
using UniRx;
using TMPro;
using UnityEngine.UI;
using Brarevio.Framework;

namespace DalriVia
{
    public interface ITextable
    {
        TextMeshProUGUI Text { get; }
        Subject<string> OnTextChangedSubject { get; }
    }
}
