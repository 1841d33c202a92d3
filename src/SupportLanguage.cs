/*
 * Language codes in a fixed order. Max comes after the last one, so it equals the count, 17.
 */
using UnityEngine;

public enum SupportLanguage
{
	kr,
	en,
	jp,
	cn,
	tw,
	vn,
	th,
	ru,
	id,
	es,
	pt,
	de,
	tr,
	hi,
	fr,
	my,
	it,
	Max,
}
