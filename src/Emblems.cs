/*
 * Empty MvcBehaviour subclass; it inherits only the lazily found App accessor.
 */
using UnityEngine;
using UnityEngine.UI;

public class Emblems : MvcBehaviour
{
}
