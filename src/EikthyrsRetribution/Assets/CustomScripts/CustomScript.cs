/*
 * A Unity component whose one method prints a fixed line to the in-game console.
 */
using System;
using UnityEngine;

namespace EikthyrsRetribution.Assets.CustomScripts
{
    public class CustomScript : MonoBehaviour
    {
        public void displayDebugMessage() 
        {
            Console.instance.Print("I am a very important Debug Message!");
        }
    }
}
