/*
 * Only holds a list of ItemShopComp references for a shop tab.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopTabComp : MonoBehaviour {
    public List<ItemShopComp> List;
}
