// Stand-in for the .NET Framework's Windows Forms data binding where Mono's (6.8) falls short of
// it, patched with Harmony when the program loads under Mono (on the .NET Framework nothing is
// patched). In Mono:
// - list boxes and combo boxes ignore the table path of a DisplayMember such as
//   "Components.ComponentName": they list the data source itself, not its Components rows, and do
//   not share the Components currency manager with the other controls; when a row is added or
//   deleted they follow the new position before they reload their items, with one row left they
//   do not follow it, and when their rows are reloaded they lose their selection;
// - the related currency manager behind a grid bound to "Components.ComponentsEventData" throws
//   when the parent list is empty;
// - grids bound anew first show their data source in the table style of the list they showed
//   before, deleting its columns; they throw when their list moves before their window is made,
//   keep their current row when their list is replaced by a shorter one, give row 0 as the
//   current row of an empty list, are not repainted when their list is replaced by another as
//   long, and write a cell edit begun in the list they showed into the row of the new one;
// - currency managers raise PositionChanged when a list without a current row is replaced by
//   another without one and when their rows are reset without their position moving, raise none
//   when their current row is deleted (so the related lists stay on the deleted row's children),
//   raise no CurrentChanged when a list gets its first current row, end an edit without first
//   writing the bound controls' values into the row, and do not show a change made in the data
//   to the current row;
// - a form being closed validates all its controls, not only the one with the focus, so that a
//   text box bound to an empty number keeps the form open.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using HarmonyLib;

namespace System.Runtime.CompilerServices
{
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	internal sealed class ModuleInitializerAttribute : Attribute {}
}

namespace MonoWinForms
{
	internal static class MonoWinFormsBinding
	{
		// Set while EndCurrentEdit writes the controls into the row, whose changes must not be
		// shown back in the controls not written yet.
		private static bool pulling;

		// The position of each currency manager whose rows are being reset, before the reset.
		private static readonly Dictionary<CurrencyManager, int> resetting = new Dictionary<CurrencyManager, int>();

		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Apply()
		{
			if (Type.GetType("Mono.Runtime") == null)
				return;
			Harmony harmony = new Harmony("RALVAVO.MonoWinFormsBinding");
			harmony.Patch(AccessTools.Method(typeof(ListControl), "ConnectToDataSource"),
				transpiler: new HarmonyMethod(typeof(MonoWinFormsBinding), "ListManagerOfPath"));
			harmony.Patch(AccessTools.Method(typeof(ListControl), "FilterItemOnProperty", new Type[] { typeof(object), typeof(string) }),
				prefix: new HarmonyMethod(typeof(MonoWinFormsBinding), "FieldOfPath"));
			harmony.Patch(AccessTools.PropertySetter(typeof(ListControl), "DisplayMember"),
				postfix: new HarmonyMethod(typeof(MonoWinFormsBinding), "ListOfPath"));
			harmony.Patch(AccessTools.Method(typeof(ListControl), "OnPositionChanged"),
				prefix: new HarmonyMethod(typeof(MonoWinFormsBinding), "ItemsBeforePosition"));
			harmony.Patch(AccessTools.Method(typeof(ListControl), "OnItemChanged"),
				postfix: new HarmonyMethod(typeof(MonoWinFormsBinding), "SelectionAfterReset"));
			harmony.Patch(AccessTools.Method(typeof(DataGrid), "OnListManagerPositionChanged"),
				prefix: new HarmonyMethod(typeof(MonoWinFormsBinding), "DropEditOfResetList"));
			harmony.Patch(AccessTools.Method(typeof(DataGrid), "OnListManagerPositionChanged"),
				prefix: new HarmonyMethod(typeof(MonoWinFormsBinding), "CurrentRowBeforeHandle"));
			harmony.Patch(AccessTools.Method(typeof(DataGrid), "OnListManagerItemChanged"),
				postfix: new HarmonyMethod(typeof(MonoWinFormsBinding), "CurrentRowAfterReset"));
			harmony.Patch(AccessTools.Method(typeof(DataGrid), "BindColumns"),
				prefix: new HarmonyMethod(typeof(MonoWinFormsBinding), "KeepTableStyleColumns"));
			harmony.Patch(AccessTools.PropertyGetter(typeof(DataGrid), "CurrentRowIndex"),
				postfix: new HarmonyMethod(typeof(MonoWinFormsBinding), "NoCurrentRowWhenEmpty"));
			harmony.Patch(AccessTools.Method(typeof(CurrencyManager), "ChangeRecordState"),
				prefix: new HarmonyMethod(typeof(MonoWinFormsBinding), "NoPositionNoChange"),
				postfix: new HarmonyMethod(typeof(MonoWinFormsBinding), "FirstCurrentIsAChange"));
			harmony.Patch(AccessTools.Method(typeof(CurrencyManager), "UpdateIsBinding"),
				prefix: new HarmonyMethod(typeof(MonoWinFormsBinding), "PositionBeforeReset"),
				finalizer: new HarmonyMethod(typeof(MonoWinFormsBinding), "ResetDone"));
			harmony.Patch(AccessTools.Method(typeof(CurrencyManager), "EndCurrentEdit"),
				prefix: new HarmonyMethod(typeof(MonoWinFormsBinding), "PullBeforeEndEdit"));
			harmony.Patch(AccessTools.Method(typeof(CurrencyManager), "ListChangedHandler"),
				postfix: new HarmonyMethod(typeof(MonoWinFormsBinding), "ShowChangedCurrentRow"));
			harmony.Patch(AccessTools.Method(typeof(Form), "WmClose"),
				transpiler: new HarmonyMethod(typeof(MonoWinFormsBinding), "ValidateActiveOnClose"));
			Type related = typeof(Control).Assembly.GetType("System.Windows.Forms.RelatedCurrencyManager");
			HarmonyMethod childList = new HarmonyMethod(typeof(MonoWinFormsBinding), "ChildListOfParent");
			harmony.Patch(AccessTools.Constructor(related, new Type[] { typeof(BindingManagerBase), typeof(PropertyDescriptor) }), transpiler: childList);
			harmony.Patch(AccessTools.Method(related, "parent_PositionChanged"), transpiler: childList);
		}

		/// <summary>
		/// In ListControl.ConnectToDataSource, BindingContext[DataSource] becomes
		/// BindingContext[DataSource, path of DisplayMember].
		/// </summary>
		private static IEnumerable<CodeInstruction> ListManagerOfPath(IEnumerable<CodeInstruction> instructions)
		{
			MethodInfo getItem = AccessTools.Method(typeof(BindingContext), "get_Item", new Type[] { typeof(object) });
			foreach (CodeInstruction instruction in instructions)
			{
				if (instruction.Calls(getItem))
				{
					yield return new CodeInstruction(OpCodes.Ldarg_0).MoveLabelsFrom(instruction);
					yield return new CodeInstruction(OpCodes.Call, AccessTools.Method(typeof(MonoWinFormsBinding), "ListManager"));
				}
				else
					yield return instruction;
			}
		}

		private static BindingManagerBase ListManager(BindingContext context, object dataSource, ListControl control)
		{
			int dot = control.DisplayMember.LastIndexOf('.');
			return context[dataSource, dot < 0 ? "" : control.DisplayMember.Substring(0, dot)];
		}

		/// <summary>
		/// After DisplayMember names a path, the items are the rows of that path's list.
		/// </summary>
		private static void ListOfPath(ListControl __instance)
		{
			AccessTools.Method(typeof(ListControl), "OnDataSourceChanged").Invoke(__instance, new object[] { EventArgs.Empty });
		}

		/// <summary>
		/// A list whose rows were added or deleted reloads its items before it follows the new
		/// position, so that it shows the current row, not the one that stood there before; a
		/// list of one row follows it too.
		/// </summary>
		private static void ItemsBeforePosition(ListControl __instance, CurrencyManager ___data_manager)
		{
			System.Collections.IList items = (System.Collections.IList)AccessTools.Property(__instance.GetType(), "Items").GetValue(__instance, null);
			if (___data_manager != null && items.Count != ___data_manager.Count)
				AccessTools.Method(typeof(ListControl), "BindDataItems").Invoke(__instance, null);
			// Mono's list follows the position only when it has more than one row.
			if (___data_manager != null && ___data_manager.Count == 1 && __instance.SelectedIndex != ___data_manager.Position)
				__instance.SelectedIndex = ___data_manager.Position;
		}

		/// <summary>
		/// After its items are reloaded, a list selects its manager's current row again.
		/// </summary>
		private static void SelectionAfterReset(ListControl __instance, ItemChangedEventArgs e, CurrencyManager ___data_manager)
		{
			if (e.Index == -1 && ___data_manager != null && ___data_manager.Position >= 0 && __instance.SelectedIndex != ___data_manager.Position)
				__instance.SelectedIndex = ___data_manager.Position;
		}

		/// <summary>
		/// A list item's text is the field after the path of DisplayMember.
		/// </summary>
		private static void FieldOfPath(ref string field)
		{
			if (field != null)
				field = field.Substring(field.LastIndexOf('.') + 1);
		}

		/// <summary>
		/// A grid whose list was reset (another parent row) drops its cell edit before it moves to
		/// the list's current row, instead of writing the edited text into that row.
		/// </summary>
		private static void DropEditOfResetList(CurrencyManager ___list_manager, DataGridTableStyle ___current_style, DataGridCell ___current_cell)
		{
			if (___list_manager == null || !resetting.ContainsKey(___list_manager) || ___current_cell.ColumnNumber >= ___current_style.GridColumnStyles.Count)
				return;
			DataGridTextBoxColumn column = ___current_style.GridColumnStyles[___current_cell.ColumnNumber] as DataGridTextBoxColumn;
			if (column != null)
				((DataGridTextBox)column.TextBox).IsInEditOrNavigateMode = true;
		}

		/// <summary>
		/// A grid whose window is not made yet (on a tab page not shown) keeps the list's position
		/// as its current row instead of throwing.
		/// </summary>
		private static bool CurrentRowBeforeHandle(DataGrid __instance, CurrencyManager ___list_manager)
		{
			if (__instance.IsHandleCreated)
				return true;
			AccessTools.Field(typeof(DataGrid), "current_cell").SetValue(__instance, new DataGridCell(Math.Max(___list_manager.Position, 0), 0));
			return false;
		}

		/// <summary>
		/// A grid whose list is replaced (another parent row) by one without its current row takes
		/// the new list's position as its current row; a replaced list is shown at once.
		/// </summary>
		private static void CurrentRowAfterReset(DataGrid __instance, ItemChangedEventArgs e, CurrencyManager ___list_manager, DataGridCell ___current_cell)
		{
			if (e.Index == -1 && ___list_manager != null && ___current_cell.RowNumber > ___list_manager.Count)
				AccessTools.Field(typeof(DataGrid), "current_cell").SetValue(__instance, new DataGridCell(Math.Max(___list_manager.Position, 0), 0));
			if (e.Index == -1)
				__instance.Invalidate();
		}

		/// <summary>
		/// A grid bound to a list that none of its table styles maps shows it in its default style,
		/// instead of replacing the columns of the table style it showed before.
		/// </summary>
		private static void KeepTableStyleColumns(DataGrid __instance, CurrencyManager ___list_manager, DataGridTableStyle ___current_style, DataGridTableStyle ___grid_style)
		{
			if (___list_manager == null || !__instance.TableStyles.Contains(___current_style))
				return;
			string listName = (string)AccessTools.Method(typeof(BindingManagerBase), "GetListName").Invoke(___list_manager, new object[] { null });
			if (__instance.TableStyles[listName] == null)
				AccessTools.Field(typeof(DataGrid), "current_style").SetValue(__instance, ___grid_style);
		}

		/// <summary>
		/// A grid over an empty list has no current row (-1), not row 0.
		/// </summary>
		private static void NoCurrentRowWhenEmpty(ref int __result, CurrencyManager ___list_manager)
		{
			if (___list_manager != null && ___list_manager.Count == 0)
				__result = -1;
		}

		/// <summary>
		/// A list that had no current row and still has none, or whose rows were reset without its
		/// position moving, raises no PositionChanged. A list whose current row was deleted (the
		/// only change of record that keeps the position and asks for no PositionChanged) raises
		/// it, as another row is current now.
		/// </summary>
		private static void NoPositionNoChange(CurrencyManager __instance, int newPosition, ref bool firePositionChanged, int ___listposition, System.Collections.IList ___list, out int __state)
		{
			__state = ___listposition;
			int before;
			if (___listposition == -1 && Math.Min(newPosition, ___list.Count - 1) == -1)
				firePositionChanged = false;
			else if (newPosition == ___listposition && !firePositionChanged)
				firePositionChanged = true;
			else if (resetting.TryGetValue(__instance, out before) && before == Math.Min(newPosition, ___list.Count - 1))
				firePositionChanged = false;
		}

		private static void PositionBeforeReset(CurrencyManager __instance, int ___listposition)
		{
			resetting[__instance] = ___listposition;
		}

		private static void ResetDone(CurrencyManager __instance)
		{
			resetting.Remove(__instance);
		}

		/// <summary>
		/// A list that gets a current row where it had none raises CurrentChanged.
		/// </summary>
		private static void FirstCurrentIsAChange(CurrencyManager __instance, int ___listposition, int __state)
		{
			if (__state == -1 && ___listposition != -1)
				AccessTools.Method(typeof(BindingManagerBase), "OnCurrentChanged").Invoke(__instance, new object[] { EventArgs.Empty });
		}

		/// <summary>
		/// Ending the edit of the current row first writes the bound controls' values into it.
		/// </summary>
		private static void PullBeforeEndEdit(CurrencyManager __instance, int ___listposition)
		{
			if (___listposition == -1)
				return;
			pulling = true;
			try
			{
				foreach (Binding binding in __instance.Bindings)
					try
					{
						AccessTools.Method(typeof(Binding), "PullData", Type.EmptyTypes).Invoke(binding, null);
					}
					catch (TargetInvocationException)
					{
						// As in .NET, a value that does not parse (an empty label bound to a
						// number) is left unwritten.
					}
			}
			finally
			{
				pulling = false;
			}
		}

		/// <summary>
		/// A change to the current row made in the data shows in the bound controls.
		/// </summary>
		private static void ShowChangedCurrentRow(CurrencyManager __instance, ListChangedEventArgs e, int ___listposition, bool ___editing)
		{
			if (!pulling && e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex == ___listposition && !___editing)
				foreach (Binding binding in __instance.Bindings)
					AccessTools.Method(typeof(Binding), "PushData", Type.EmptyTypes).Invoke(binding, null);
		}

		/// <summary>
		/// In Form.WmClose, ValidateChildren() becomes ValidateActiveControl(form).
		/// </summary>
		private static IEnumerable<CodeInstruction> ValidateActiveOnClose(IEnumerable<CodeInstruction> instructions)
		{
			MethodInfo validateChildren = AccessTools.Method(typeof(ContainerControl), "ValidateChildren", Type.EmptyTypes);
			foreach (CodeInstruction instruction in instructions)
			{
				if (instruction.Calls(validateChildren))
					yield return new CodeInstruction(OpCodes.Call, AccessTools.Method(typeof(MonoWinFormsBinding), "ValidateActiveControl")).MoveLabelsFrom(instruction);
				else
					yield return instruction;
			}
		}

		/// <summary>
		/// As in .NET, a form being closed validates the control that has the focus (the others
		/// were validated when they lost it).
		/// </summary>
		private static bool ValidateActiveControl(Form form)
		{
			Control active = form.ActiveControl;
			while (active is ContainerControl && ((ContainerControl)active).ActiveControl != null)
				active = ((ContainerControl)active).ActiveControl;
			return active == null || !active.CausesValidation
				|| (bool)AccessTools.Method(typeof(ContainerControl), "ValidateControl").Invoke(form, new object[] { active });
		}

		/// <summary>
		/// In RelatedCurrencyManager, relation.GetValue(parent.Current) becomes ChildList(relation,
		/// parent).
		/// </summary>
		private static IEnumerable<CodeInstruction> ChildListOfParent(IEnumerable<CodeInstruction> instructions)
		{
			MethodInfo getCurrent = AccessTools.PropertyGetter(typeof(BindingManagerBase), "Current");
			MethodInfo getValue = AccessTools.Method(typeof(PropertyDescriptor), "GetValue");
			foreach (CodeInstruction instruction in instructions)
			{
				if (instruction.Calls(getCurrent))
					yield return new CodeInstruction(OpCodes.Nop).MoveLabelsFrom(instruction);
				else if (instruction.Calls(getValue))
					yield return new CodeInstruction(OpCodes.Call, AccessTools.Method(typeof(MonoWinFormsBinding), "ChildList")).MoveLabelsFrom(instruction);
				else
					yield return instruction;
			}
		}

		/// <summary>
		/// The child rows of the parent's current row, or with no current row an empty view of the
		/// child table.
		/// </summary>
		private static object ChildList(PropertyDescriptor relation, BindingManagerBase parent)
		{
			if (parent.Position >= 0 && parent.Position < parent.Count)
				return relation.GetValue(parent.Current);
			DataTable parentTable = ((DataView)((CurrencyManager)parent).List).Table;
			return new DataView(parentTable.ChildRelations[relation.Name].ChildTable, "", "", DataViewRowState.None);
		}
	}
}
