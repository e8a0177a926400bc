/*
 * Serves sample customer rows over Web API for a report. GetDataForReport returns the list built
 * by Customers.GetCustomers, and AllowAnonymous lets it run without authentication.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web.Http;

namespace WebApi
{
    [AllowAnonymous]
    public class DataController : ApiController
    {
        [HttpGet]
        public IList GetDataForReport()
        {

            var customers = Customers.GetCustomers();

            return customers;
        }

    }
    public class Customers
    {
        string _Id, _Name, _Email;

        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }


        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }


        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        /// <summary>
        /// Builds 53 records: one with Id "1", then 52 identical records with Id "2".
        /// </summary>
        public static IList GetCustomers()
        {
            List<Customers> customerList = new List<Customers>();
            // The variable is reused, but a new Customers object is created before each Add, so
            // every list entry is a separate object.
            Customers customer = null;

            customer = new Customers();
            customer.Name = "Jordan";
            customer.Id = "1";
            customer.Email = "jordan@mail.example";
            customerList.Add(customer);

            // i runs from 0 to 51, which adds 52 entries.
            for (int i = 0; i < 52; i++)
            {
                customer = new Customers();
                customer.Name = "Taylor";
                customer.Id = "2";
                customer.Email = "taylor@mail.example";
                customerList.Add(customer);
            }

            return customerList;
        }

    }
}
