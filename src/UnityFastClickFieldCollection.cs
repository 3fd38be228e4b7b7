/// Enthaelt die Unity-spezifischen Code
using System;
using System.Collections;
using System.Collections.Generic;
using LorroMex.GameHelper;
using LorroMex.Helper;
using LorroMex.PlatformHelper;
using UnityEngine;

namespace LorroMex {
	/// <summary>
	/// Holds all UnityFastClickField components under one parent, gathered by Initialize, and
	/// routes both ways: clicks found in Update go out through Clicked, and show and animate calls
	/// made by Field go to the matching component.
	/// </summary>
	public class UnityFastClickFieldCollection : MonoBehaviour {
		public delegate void ClickedDelegate(Field field);
		public ClickedDelegate Clicked;
		//--------------------
		public virtual void OnClicked(Field field) {
			if(this.Clicked != null) {
				this.Clicked(field);
			}
		}

		//--------------------
		List<UnityFastClickField> UnityFields = new List<UnityFastClickField>();
		//--------------------
		public UnityFastClickFieldCollection(GameObject clickLabelParent) {
			Initialize(clickLabelParent);
		}

		public UnityFastClickFieldCollection() {
		}

		//--------------------
		void Update() {
		   // Each frame asks which object was clicked through the current NGUI camera; a click on
		   // a field's own GameObject raises Clicked with its Field, a click on anything else does
		   // nothing.
		   GameObject go = FmMouse.GetClickedGameObject(UICamera.currentCamera);
			if(go == null) return;
			for(int i = 0; i < UnityFields.Count; i++) {
				if(UnityFields[i].gameObject == go) {
					OnClicked(UnityFields[i].Field);
				}
			}
		}
		//--------------------
		public void SetFields(List<Field> fields, bool animated, Callback fieldAnimationReady) {
			MonoBehaviour monoBehaviour = UnityFields[0];
			// New values are laid onto the existing components by index, so the counts must match;
			// otherwise an error is shown and the app quits.
			if(fields.Count != UnityFields.Count) {
				FmErrorMessage.Show("Fehler", 
				                    "Die Anzahl der übergebenen Werte ({0}) stimmt nicht mit " +
				                    "der Anzahl der anzuzeigenden Werte ({1}) überein." +
				                    "\n\nDie Anwendung wird beendet",
				                    fields.Count, UnityFields.Count);
				Application.Quit();
				return;
			}
			// The value swap runs as a coroutine hosted by the first field component.
			monoBehaviour.StartCoroutine(AnimateNewValues(fields, animated, fieldAnimationReady));
		}

		//--------------------
		public IEnumerator AnimateNewValues(List<Field> fields, bool animated, Callback fieldAnimationReady) {
			// Containerfelder in die Mitte verschieben
			if(animated) {
				foreach(var field in UnityFields) {
					field.MoveToCenter();
				}
				// One second matches the one-second move in UnityFastClickField, so values change
				// once the fields reach the center.
				yield return new WaitForSeconds(1f);
			}
			// neue Werte auf die Container verteilen
			for(int i = 0; i < fields.Count; i++) {
				UnityFields[i].SetField(fields[i]);
			}
			if(animated) {
				yield return new WaitForSeconds(0.1f);
				for(int i = 0; i < fields.Count; i++) {
					UnityFields[i].MoveToSavedPosition();
				}
				yield return new WaitForSeconds(1f);
			}
			// Without animation nothing yields, so this fires in the same call that set the
			// values.
			if(fieldAnimationReady != null) fieldAnimationReady();
		}
		//--------------------
		public void AnimateSuccessfulClick(Field field) {
			UnityFastClickField ufc = FindUnityField(field);
			if(ufc != null) {
			    ufc.AnimateSuccessfulClick();
			}
		}
		//--------------------
		public void AnimateWrongClick(Field field) {
			UnityFastClickField ufc = FindUnityField(field);
			if(ufc != null) {
			    ufc.AnimateWrongClick();
			}
		}
		//--------------------
		public void ShowNextFieldToClick(Field field) {
			UnityFastClickField ufc = FindUnityField(field);
			if(ufc != null) {
			    ufc.ShowNextFieldToClick();
			}
		}
		//--------------------
		public void MoveToCenter() {
			foreach(var uf in UnityFields) {
				uf.MoveToCenter();
			}
		}

		public void MoveToSavedPosition() {
			foreach(var uf in UnityFields) {
				uf.MoveToSavedPosition();
			}
		}

		//--------------------
		public void Initialize(GameObject clickLabelParent) {
			UnityFastClickField[] fields = clickLabelParent.GetComponentsInChildren<UnityFastClickField>();
			UnityFields.AddRange(fields);
			foreach(var ufld in UnityFields) {
				// Every field forwards to this collection's OnClicked, so Clicked can still be
				// assigned after Initialize.
				ufld.SetDelegate(fi => this.OnClicked(fi)); 
			}
		}
		//--------------------
		UnityFastClickField FindUnityField(Field field) {
			foreach(var ucf in UnityFields) {
				// Matches by DisplayValue, not by reference, so of two fields with equal values
				// the first in list order is chosen; no match yields null and the effect is
				// skipped.
				if(ucf.Field.DisplayValue == field.DisplayValue) return ucf;
			}
			return null;
		}
	}
}
