/*
 * Dialog component holding ShowableViewModels for the dialog and shield, a list of TextViewModels,
 * and buttomParent.
 */
using System.Collections.Generic;
using UnityEngine;
using Brarevio.Framework;
using DalriVia;

namespace Brarevio.Example
{
    public class DialogView : MonoBehaviour
    {
        public ShowableViewModel dialogViewModel;
        public ShowableViewModel shieldViewModel;
        public List<DalriVia.TextViewModel> texts;
        public Transform buttomParent;
    }
}
