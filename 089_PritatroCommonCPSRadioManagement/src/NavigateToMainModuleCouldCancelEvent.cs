/*
 * Prism event carrying a list of strings for a navigation to the main module that can be
 * cancelled.
 */
using System;
using System.Collections.Generic;

using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class NavigateToMainModuleCouldCancelEvent : CompositePresentationEvent<List<String>>
	{
	}
}
