/*
 * Provides authenticated list, detail, create, edit and delete pages for budget_info records, each
 * linked to an sap_info account, through one Entity Framework context held for the controller's
 * lifetime. The Create and Edit forms get ViewBag dropdowns for SAP account, unit and section,
 * which are rebuilt whenever a form is shown again after failed validation or a duplicate
 * reference number. Create stores the reference number with the first letter of its section put in
 * front of it. Edit strips that one-character prefix before running its own duplicate check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using VfAccountApps.Domain.Models;

namespace VfAccountApps.Controllers
{
    public class BudgetController : Controller
    {
        /// <summary>
        /// Every action in this request uses this one context, and Dispose releases it when MVC
        /// disposes the controller.
        /// </summary>
        private vfaEntities db = new vfaEntities();

        //
        // GET: /Budget/
        [Authorize]
        public ViewResult Index()
        {
            // Sorts by year then month, newest first, with ties in id order. Include eager-loads
            // the linked sap_info so the view can show account data without a query per row.
            var budget_info = db.budget_info.Include("sap_info").OrderByDescending(b => b.date.Year).ThenByDescending(b => b.date.Month).ThenBy(b => b.budget_info_id);
            return View(budget_info.ToList());
        }

        //
        // GET: /Budget/Details/5
        [Authorize]
        public ViewResult Details(int id)
        {
            // Single throws when no row has this id, so an unknown id ends in an exception rather
            // than a not-found page.
            budget_info budget_info = db.budget_info.Single(b => b.budget_info_id == id);
            return View(budget_info);
        }

        //
        // GET: /Budget/Create
        [Authorize]
        public ActionResult Create()
        {
            // The dropdown displays account_sap and posts sap_info_id back into the model.
            ViewBag.sap_info_id = new SelectList(db.sap_info, "sap_info_id", "account_sap");

            // Text and Value are the field names the SelectList reads from each SelectListItem;
            // nothing is preselected on a blank form.
            ViewBag.unit = new SelectList(new[]
                {
                    new SelectListItem {Text = "Unit-1", Value = "Unit-1"},
                    new SelectListItem {Text = "Unit-2", Value = "Unit-2"}
                },
                "Text", "Value");

            ViewBag.section = new SelectList(new[]
                {
                    new SelectListItem {Text = "Admin", Value = "Admin"},
                    new SelectListItem {Text = "Cutting", Value = "Cutting"},
                    new SelectListItem {Text = "Sewing", Value = "Sewing"},
                    new SelectListItem {Text = "Finishing", Value = "Finishing"}
                },
                "Text", "Value");
            return View();
        }

        //
        // POST: /Budget/Create
        [Authorize]
        [HttpPost]
        public ActionResult Create(budget_info budget_info)
        {
            if (ModelState.IsValid)
            {
                // Contains is a substring test on stored, already prefixed numbers. An input of
                // "12" therefore clashes with a stored "A123" as well as with "C12".
                List<budget_info> list =
                    (db.budget_info.Where(x => x.reference_no.Contains(budget_info.reference_no))).ToList();
                if (list.Count == 0)
                {
                    // section[0] is a char, so the result is a string concatenation: section
                    // "Cutting" with reference "45" is stored as "C45". An empty section throws
                    // here.
                    budget_info.reference_no = budget_info.section[0] + budget_info.reference_no;
                    // The entry date comes from the server clock, not from the posted form.
                    budget_info.entry_date = DateTime.Now;
                    db.budget_info.AddObject(budget_info);
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
                else
                {
                    // The error is tied to the reference_no field, and the code below shows the
                    // form again with the posted values.
                    ModelState.AddModelError("reference_no", "Duplicate Reference No");
                }
            }

            // ViewBag does not survive between requests, so every dropdown is rebuilt with the
            // posted value selected.
            ViewBag.sap_info_id = new SelectList(db.sap_info, "sap_info_id", "account_sap", budget_info.sap_info_id);

            ViewBag.unit = new SelectList(new[]
                {
                    new SelectListItem {Text = "Unit-1", Value = "Unit-1"},
                    new SelectListItem {Text = "Unit-2", Value = "Unit-2"}
                },
                "Text", "Value", budget_info.unit);

            ViewBag.section = new SelectList(new[]
                {
                    new SelectListItem {Text = "Admin", Value = "Admin"},
                    new SelectListItem {Text = "Cutting", Value = "Cutting"},
                    new SelectListItem {Text = "Sewing", Value = "Sewing"},
                    new SelectListItem {Text = "Finishing", Value = "Finishing"}
                },
                "Text", "Value", budget_info.section);

            return View(budget_info);
        }

        //
        // GET: /Budget/Edit/5
        [Authorize]
        public ActionResult Edit(int id)
        {
            budget_info budget_info = db.budget_info.Single(b => b.budget_info_id == id);
            ViewBag.sap_info_id = new SelectList(db.sap_info, "sap_info_id", "account_sap", budget_info.sap_info_id);

            ViewBag.unit = new SelectList(new[]
                {
                    new SelectListItem {Text = "Unit-1", Value = "Unit-1"},
                    new SelectListItem {Text = "Unit-2", Value = "Unit-2"}
                },
                "Text", "Value", budget_info.unit);

            ViewBag.section = new SelectList(new[]
                {
                    new SelectListItem {Text = "Admin", Value = "Admin"},
                    new SelectListItem {Text = "Cutting", Value = "Cutting"},
                    new SelectListItem {Text = "Sewing", Value = "Sewing"},
                    new SelectListItem {Text = "Finishing", Value = "Finishing"}
                },
                "Text", "Value", budget_info.section);

            return View(budget_info);
        }

        //
        // POST: /Budget/Edit/5
        [HttpPost]
        [Authorize]
        public ActionResult Edit(budget_info budget_info)
        {
            if (ModelState.IsValid)
            {
                // Drops the section letter added at creation, so "C45" becomes "45" and the check
                // compares like with like. An empty reference_no throws. Excluding the record's
                // own id keeps an unchanged number from matching itself.
                string tempReferenceNo = budget_info.reference_no.Remove(0, 1);
                List<budget_info> list = (from x in db.budget_info
                                          where x.reference_no.Contains(tempReferenceNo) && x.budget_info_id != budget_info.budget_info_id
                                          select x).ToList();
                if (list.Count == 0)
                {
                    // Attaching and marking the entity Modified writes every scalar property from
                    // the posted object. The form must therefore carry back values such as
                    // entry_date.
                    db.budget_info.Attach(budget_info);
                    db.ObjectStateManager.ChangeObjectState(budget_info, EntityState.Modified);
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
                ModelState.AddModelError("reference_no", "Duplicate Reference No");
            }
            // On redisplay the SAP dropdown text is sap_description, while the GET Edit form shows
            // account_sap.
            ViewBag.sap_info_id = new SelectList(db.sap_info, "sap_info_id", "sap_description", budget_info.sap_info_id);

            ViewBag.unit = new SelectList(new[]
                {
                    new SelectListItem {Text = "Unit-1", Value = "Unit-1"},
                    new SelectListItem {Text = "Unit-2", Value = "Unit-2"}
                },
                "Text", "Value", budget_info.unit);

            ViewBag.section = new SelectList(new[]
                {
                    new SelectListItem {Text = "Admin", Value = "Admin"},
                    new SelectListItem {Text = "Cutting", Value = "Cutting"},
                    new SelectListItem {Text = "Sewing", Value = "Sewing"},
                    new SelectListItem {Text = "Finishing", Value = "Finishing"}
                },
                "Text", "Value", budget_info.section);

            return View(budget_info);
        }

        //
        // GET: /Budget/Delete/5
        [Authorize]
        public ActionResult Delete(int id)
        {
            // Only shows the confirmation page; the row is removed by the POST action below.
            budget_info budget_info = db.budget_info.Single(b => b.budget_info_id == id);
            return View(budget_info);
        }

        //
        // POST: /Budget/Delete/5
        [Authorize]
        [HttpPost, ActionName("Delete")]
        public ActionResult DeleteConfirmed(int id)
        {
            // The record is loaded again by id and then deleted. ActionName lets this POST share
            // the Delete URL while its C# name differs from the GET overload.
            budget_info budget_info = db.budget_info.Single(b => b.budget_info_id == id);
            db.budget_info.DeleteObject(budget_info);
            db.SaveChanges();
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Releases the context before the base controller cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
