/*
 * Plays a move, a scale and a rotation on this transform one after another through a DOTween
 * Sequence, so the total length is moveTime + scaleTime + rotationTime, 9 s with the defaults.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DotweenTester : MonoBehaviour {
	[Range(0f, 10f)]
	[SerializeField] private float moveTime = 3f;
	[Range(0f, 10f)]
	[SerializeField] private float scaleTime = 3f;
	[SerializeField] private float maxScale = 2f;
	[SerializeField] private float rotationTime = 3f;
	[SerializeField] private Vector3 displacement;
	[SerializeField] private Vector3 finalRotation;



	public void PerformOperation() {

		Vector3 finalPosition = transform.position + displacement;
		Tween moveTween = transform.DOMove(finalPosition, moveTime);
		// maxScale is added on each axis: a scale of 1 with maxScale 2 ends at 3.
		Vector3 finalScale = transform.localScale + Vector3.one * maxScale;
		Tween scaleTween = transform.DOScale(finalScale, scaleTime);
		// Multiplying onto the current rotation makes finalRotation an offset from the present
		// pose.
		Quaternion finalQuaternionRotation = transform.rotation * Quaternion.Euler(finalRotation);
		Tween rotateTween = transform.DORotateQuaternion(finalQuaternionRotation, rotationTime);

		Sequence sequence = DOTween.Sequence();

		sequence.Append(moveTween);
		sequence.Append(scaleTween);
		sequence.Append(rotateTween);
	}

}
