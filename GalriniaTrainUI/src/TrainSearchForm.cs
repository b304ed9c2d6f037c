using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Galrinia.Train.Data;
using Galrinia.Train.Service;

namespace Galrinia.Train.UI
{
    /// <summary>
    /// Finds the trains between two stations on a date and hands the ticked ones back through
    /// OnAddingTrain, with the date as yyyy-MM-dd.
    /// </summary>
    public partial class TrainSearchForm : Form
    {
        public delegate void AddingTrainHandler(object sender, List<QueryLeftNewDTOData> data, string date);

        public event AddingTrainHandler OnAddingTrain;

        public TrainSearchForm()
        {
            InitializeComponent();
            // A list each, so that the two boxes choose on their own.
            cbFrom.DataSource = Context.Stations.ToList();
            cbTo.DataSource = Context.Stations.ToList();
            dtpDate.MinDate = DateTime.Today;
            dtpDate.MaxDate = DateTime.Today.AddDays(Context.BeforeDay);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            clbTrains.DataSource = TicketHelper.GetTrainDatas(dtpDate.Value.ToString("yyyy-MM-dd"), (string)cbFrom.SelectedValue, (string)cbTo.SelectedValue);
        }

        private void clbTrains_Format(object sender, ListControlConvertEventArgs e)
        {
            QueryLeftNewDTO train = ((QueryLeftNewDTOData)e.ListItem).queryLeftNewDTO;
            e.Value = string.Format("{0}  {1}({2})→{3}({4})", train, train.from_station_name, train.start_time, train.to_station_name, train.arrive_time);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (OnAddingTrain != null)
            {
                OnAddingTrain(this, clbTrains.CheckedItems.Cast<QueryLeftNewDTOData>().ToList(), dtpDate.Value.ToString("yyyy-MM-dd"));
            }
            Close();
        }
    }
}
